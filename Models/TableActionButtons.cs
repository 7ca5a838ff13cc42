/*
 * Holds each action button's enabled flag and text, plus the call button's chip amount. Flags
 * start false and texts null until set.
 */
namespace Models
{
    public class TableActionButtons
    {
        public TableActionButtons() { }
        public bool CheckButtonEnabled { get; set; }
        public string CheckButtonText { get; set; }
        public bool CallButtonEnabled { get; set; }
        public string CallButtonText { get; set; }
        /// <summary>
        /// Chip amount for the call button, a decimal like the table's Pot.
        /// </summary>
        public decimal CallButtonChips { get; set; }
        public bool FoldButtonEnabled { get; set; }
        public string FoldButtonText { get; set; }
        public bool BetButtonEnabled { get; set; }
        public string BetButtonText { get; set; }
        public bool RaiseButtonEnabled { get; set; }
        public string RaiseButtonText { get; set; }
    }
}
