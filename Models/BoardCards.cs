/*
 * Holds the board cards (three flop cards, then turn and river), each created as an empty Card so
 * none starts null.
 */
namespace Models
{
    public class BoardCards
    {
        public BoardCards()
        {
            FlopCards = new FlopCards();
            TurnCard = new Card();
            RiverCard = new Card();

        }
        public FlopCards FlopCards { get; set; }
        public Card TurnCard { get; set; }
        public Card RiverCard { get; set; }
    }
}
