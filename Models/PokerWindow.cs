/*
 * Pairs a window's ID and title with a table, which stays null until set.
 */
namespace Models
{
    public class PokerWindow
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public PokerTable PokerTable { get; set; }
    }
}
