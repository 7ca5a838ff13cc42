/*
 * Builds a table model with every field set and checks that ObjectTranslator.TranslatePokerTable
 * copies each field into its own column of the DAL row. Enums arrive as their names, win rates as
 * text, cards as joined marks, and the time stamp as the moment of translation. RepositoryTests
 * reuses FullTable to save a complete row and read it back.
 */
using System;
using DAL;
using Models;
using Models.Enums;
using Xunit;

namespace Tests
{
    public class TranslatorTests
    {
        /// <summary>
        /// Shorthand for a card from a rank and a suit, used below for the two hole cards and the
        /// five board cards.
        /// </summary>
        private static Card Card(string rank, string suit) => new Card { Rank = rank, Suit = suit };

        /// <summary>A table with every part set, each to a value of its own.</summary>
        internal static Models.PokerTable FullTable()
        {
            // Each value differs from the others of its kind, so a mapping that reads the wrong
            // field shows up as a mismatch in TranslateFillsEveryColumn.
            var table = new Models.PokerTable
            {
                Action = TableAction.Raise,
                TableName = "Table 7 - No Limit",
                TableState = TableState.River,
                HeroWinRate = 0.5,
                VilliansWinRate = 0.25,
                OpponentsCount = 3,
                Pot = 12.5m,
            };
            // The buttons are set through the TableActionButtons instance the table already holds.
            // The flags false, true, false, true, true and the five texts are checked later in the
            // order check, call, bet, raise, fold.
            var buttons = table.TableActionButtons;
            buttons.CheckButtonEnabled = false;
            buttons.CallButtonEnabled = true;
            buttons.BetButtonEnabled = false;
            buttons.RaiseButtonEnabled = true;
            buttons.FoldButtonEnabled = true;
            buttons.CheckButtonText = "Check";
            buttons.CallButtonText = "Call 2";
            buttons.BetButtonText = "Bet";
            buttons.RaiseButtonText = "Raise to 6";
            buttons.FoldButtonText = "Fold";
            buttons.CallButtonChips = 2.25m;
            // Cards are replaced with new objects rather than edited in place, unlike ModelTests,
            // which edits the cards HoleCards already holds.
            table.HoleCards.FirstHoleCard = Card(CardsRank.Ace, CardSuits.Spade);
            table.HoleCards.SecondHoleCard = Card(CardsRank.King, CardSuits.Heart);
            table.BoardCards.FlopCards.FirstFlopCard = Card(CardsRank.ten, CardSuits.Club);
            table.BoardCards.FlopCards.SecondFlopCard = Card(CardsRank.two, CardSuits.Diamond);
            table.BoardCards.FlopCards.ThirdFlopCard = Card(CardsRank.Jack, CardSuits.Spade);
            table.BoardCards.TurnCard = Card(CardsRank.Queen, CardSuits.Heart);
            table.BoardCards.RiverCard = Card(CardsRank.nine, CardSuits.Club);
            return table;
        }

        [Fact]
        public void TranslateFillsEveryColumn()
        {
            // Taken before translating, so the row's time stamp can be checked to fall between
            // this moment and the DateTime.Now read in the last assertion.
            var before = DateTime.Now;
            var row = ObjectTranslator.TranslatePokerTable(FullTable());

            Assert.Equal("Raise", row.Action);
            // The expected array is bool?[] because the row's enabled columns are nullable; both
            // arrays must have the same element type for Assert.Equal to compare them.
            Assert.Equal(new bool?[] { false, true, false, true, true },
                new[] { row.CheckEnabled, row.CallEnabled, row.BetEnabled, row.RaiseEnabled, row.FoldEnabled });
            Assert.Equal(new[] { "Check", "Call 2", "Bet", "Raise to 6", "Fold" },
                new[] { row.CheckText, row.CallText, row.BetText, row.RaiseText, row.FoldText });
            Assert.Equal(2.25m, row.CallChips);
            // Marks are joined with no separator: "As" and "Kh" give "AsKh", and the flop's "10c",
            // "2d" and "Js" give "10c2dJs".
            Assert.Equal("AsKh", row.HoleCards);
            Assert.Equal("10c2dJs", row.FlopCards);
            Assert.Equal("Qh", row.TurnCard);
            Assert.Equal("9c", row.RiverCard);
            Assert.Equal("Table 7 - No Limit", row.TableName);
            Assert.Equal("River", row.TableState);
            // The expected text is double.ToString in the current culture, so 0.5 is expected as
            // "0.5" or "0,5" depending on the machine's culture.
            Assert.Equal(0.5.ToString(), row.HeroRate);
            Assert.Equal(0.25.ToString(), row.VillianRate);
            Assert.Equal(3, row.OpponentsCount);
            Assert.Equal(12.5m, row.Pot);
            // TimeStamp is nullable; reading .Value also fails the test if it was left unset.
            Assert.InRange(row.TimeStamp.Value, before, DateTime.Now);
        }
    }
}
