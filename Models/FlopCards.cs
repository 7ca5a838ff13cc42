/*
 * Holds the three flop cards; the constructor creates each as an empty Card, so callers can set
 * Rank and Suit without a null check.
 */
namespace Models
{
    public class FlopCards
    {
        public FlopCards()
        {
            FirstFlopCard = new Card();
            SecondFlopCard = new Card();
            ThirdFlopCard = new Card();
        }
        public Card FirstFlopCard { get; set; }
        public Card SecondFlopCard { get; set; }
        public Card ThirdFlopCard { get; set; }
    }
    
}
