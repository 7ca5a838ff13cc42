/*
 * Holds a player's two hole cards, each created as an empty Card.
 */
namespace Models
{
    public class HoleCards
    {
        public HoleCards()
        {
            FirstHoleCard = new Card();
            SecondHoleCard = new Card();
        }
        public Card FirstHoleCard { get; set; }
        public Card SecondHoleCard { get; set; }
        /// <summary>
        /// Joins only the ranks, first card then second, so "A" and "K" give "AK" while "K" and "A"
        /// give "KA".
        /// </summary>
        public string GetSimpleCardRank()
        {
            return FirstHoleCard.Rank + SecondHoleCard.Rank;
        }
    }
}
