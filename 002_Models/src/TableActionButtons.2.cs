namespace Models
{
    /// <summary>
    /// Pressable state and label for each action button of a table, one pair per button.
    /// </summary>
    public class TableActionButtons
    {
        /// <summary>
        /// A new instance has every button disabled and every label null until a caller sets them.
        /// </summary>
        private bool _checkButtonEnabled;
        private string _checkButtonText;
        private bool _callButtonEnabled;
        private string _callButtonText;
        private bool _foldButtonEnabled;
        private string _foldButtonText;
        private bool _betButtonEnabled;
        private string _betButtonText;
        private bool _raiseButtonEnabled;
        private string _raiseButtonText;

        public bool CheckButtonEnabled { get => _checkButtonEnabled; set => _checkButtonEnabled = value; }
        public string CheckButtonText { get => _checkButtonText; set => _checkButtonText = value; }
        public bool CallButtonEnabled { get => _callButtonEnabled; set => _callButtonEnabled = value; }
        public string CallButtonText { get => _callButtonText; set => _callButtonText = value; }
        public bool FoldButtonEnabled { get => _foldButtonEnabled; set => _foldButtonEnabled = value; }
        public string FoldButtonText { get => _foldButtonText; set => _foldButtonText = value; }
        public bool BetButtonEnabled { get => _betButtonEnabled; set => _betButtonEnabled = value; }
        public string BetButtonText { get => _betButtonText; set => _betButtonText = value; }
        public bool RaiseButtonEnabled { get => _raiseButtonEnabled; set => _raiseButtonEnabled = value; }
        public string RaiseButtonText { get => _raiseButtonText; set => _raiseButtonText = value; }
    }
}
