/*
 * Checks card marks and the simple rank of a hand: the ace of spades should mark as "As", a ten of
 * hearts as "10h" with the ten kept as digits, and ace with king as "AK" without suits.
 */
using Models;
using Xunit;

namespace Tests
{
    public class ModelTests
    {
        [Fact]
        public void CardMarksAndSimpleRank()
        {
            // The test sets fields on FirstHoleCard and SecondHoleCard without creating them, so
            // it relies on a new HoleCards already holding both cards.
            var holeCards = new HoleCards();
            holeCards.FirstHoleCard.Rank = CardsRank.Ace;
            holeCards.FirstHoleCard.Suit = CardSuits.Spade;
            holeCards.SecondHoleCard.Rank = CardsRank.King;
            holeCards.SecondHoleCard.Suit = CardSuits.Heart;

            Assert.Equal("As", holeCards.FirstHoleCard.GetCardMark());
            Assert.Equal("10h", new Card { Rank = CardsRank.ten, Suit = CardSuits.Heart }.GetCardMark());
            Assert.Equal("AK", holeCards.GetSimpleCardRank());
        }
    }
}
