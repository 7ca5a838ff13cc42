/*
 * One-letter suit codes for a card's Suit string.
 */
namespace Models
{
    public class CardSuits
    {
        public const string Club = "c";
        public const string Heart = "h";
        public const string Diamond = "d";
        public const string Spade = "s";
    }
}
