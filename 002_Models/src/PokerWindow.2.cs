namespace Models
{
    /// <summary>
    /// Describes one open game window by its number and caption, and the table it shows.
    /// </summary>
    public class PokerWindow
    {
        private int _id;
        private string _title;
        private PokerTable _pokerTable;

        public int ID { get => _id; set => _id = value; }

        public string Title { get => _title; set => _title = value; }

        public PokerTable PokerTable { get => _pokerTable; set => _pokerTable = value; }
    }
}
