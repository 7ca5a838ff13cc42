namespace Models
{
    /// <summary>
    /// Holds the action buttons of one table; a new table starts with its own empty button set.
    /// </summary>
    public class PokerTable
    {
        private TableActionButtons _actionButtons;

        public PokerTable()
        {
            // Created here so TableActionButtons is not null on a new table, though the setter can
            // still replace it with null.
            TableActionButtons = new TableActionButtons();
        }

        public TableActionButtons TableActionButtons { get => _actionButtons; set => _actionButtons = value; }
    }
}
