/*
 * Gathers one table's state in a single object: turn flag, pot, opponents, buttons, cards, betting
 * round, win rates and chosen action. The constructor creates the buttons and card holders so they
 * start non-null, while TableState and Action start at their first values, PreFlop and Check.
 */
using Models.Enums;

namespace Models
{
    public class PokerTable
    {
        public PokerTable()
        {
            TableActionButtons = new TableActionButtons();
            HoleCards = new HoleCards();

            BoardCards = new BoardCards();
        }
        public bool IsMyTurn { get; set; }
        public decimal Pot { get; set; }
        public int OpponentsCount { get; set; }
        public TableActionButtons TableActionButtons { get; set; }
        public HoleCards HoleCards { get; set; }
        public BoardCards BoardCards { get; set; }
        public TableState TableState { get; set; }
        public double HeroWinRate { get; set; }
        public double VilliansWinRate { get; set; }
        public TableAction Action { get; set; }
        public string TableName { get; set; }
    }
}
