/*
 * Rank strings for a card's Rank; every one is a single character except ten.
 */
namespace Models
{
    public static class CardsRank
    {
        public const string Ace = "A";
        public const string King = "K";
        public const string Queen = "Q";
        public const string Jack = "J";
        /// <summary>
        /// Ten is "10", two characters, so a card mark like "10h" has three characters and a
        /// hole-card rank pair can have three or four.
        /// </summary>
        public const string ten = "10";
        public const string nine = "9";
        public const string eight = "8";
        public const string seven = "7";
        public const string six = "6";
        public const string five = "5";
        public const string four = "4";
        public const string three = "3";
        public const string two = "2";
    }
}
