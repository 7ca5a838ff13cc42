/*
 * A playing card as separate rank and suit strings.
 */
namespace Models
{
    public class Card
    {
        public Card()
        {
        }
        public string Rank { get; set; }
        public string Suit { get; set; }
       

        /// <summary>
        /// Rank comes first, then suit: "A" and "h" give "Ah"; a null part adds nothing.
        /// </summary>
        public string GetCardMark()
        {
            return Rank + Suit;
        }
    }
}
