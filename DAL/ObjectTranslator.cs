/*
 * Copies a Models.PokerTable snapshot into a new flat PokerTable record of strings, flags and
 * numbers, suitable for storage. It reads the action-button state, the cards, the rates and the
 * table info, and adds a timestamp taken when the copy is made.
 */
using System;
using Models.Enums;
using Models;

namespace DAL
{
    public class ObjectTranslator
    {
        /// <summary>
        /// Builds a new record on each call and never changes the source table.
        /// </summary>
        public static PokerTable TranslatePokerTable(Models.PokerTable pokerTable)
        {
            var pokerTableDto = new PokerTable();

            // Action, TableState and the two win rates are kept as their ToString() text, not as
            // typed values.
            pokerTableDto.Action = pokerTable.Action.ToString();
            // The five button Enabled flags, texts and CallChips are copied one to one from
            // TableActionButtons.
            pokerTableDto.BetEnabled = pokerTable.TableActionButtons.BetButtonEnabled;
            pokerTableDto.CallEnabled = pokerTable.TableActionButtons.CallButtonEnabled;
            pokerTableDto.CheckEnabled = pokerTable.TableActionButtons.CheckButtonEnabled;
            pokerTableDto.RaiseEnabled = pokerTable.TableActionButtons.RaiseButtonEnabled;
            pokerTableDto.FoldEnabled = pokerTable.TableActionButtons.FoldButtonEnabled;

            pokerTableDto.CallText = pokerTable.TableActionButtons.CallButtonText;
            pokerTableDto.CheckText = pokerTable.TableActionButtons.CheckButtonText;
            pokerTableDto.BetText = pokerTable.TableActionButtons.BetButtonText;
            pokerTableDto.RaiseText = pokerTable.TableActionButtons.RaiseButtonText;
            pokerTableDto.FoldText = pokerTable.TableActionButtons.FoldButtonText;

            pokerTableDto.CallChips = pokerTable.TableActionButtons.CallButtonChips;

            // Card marks are concatenated without a separator, so the hole string is two marks and
            // the flop string three.
            pokerTableDto.HoleCards = pokerTable.HoleCards.FirstHoleCard.GetCardMark() + pokerTable.HoleCards.SecondHoleCard.GetCardMark();
            pokerTableDto.FlopCards = pokerTable.BoardCards.FlopCards.FirstFlopCard.GetCardMark() +
                                      pokerTable.BoardCards.FlopCards.SecondFlopCard.GetCardMark() +
                                      pokerTable.BoardCards.FlopCards.ThirdFlopCard.GetCardMark();
            pokerTableDto.TurnCard = pokerTable.BoardCards.TurnCard.GetCardMark();
            pokerTableDto.RiverCard = pokerTable.BoardCards.RiverCard.GetCardMark();

            pokerTableDto.TableName = pokerTable.TableName;
            pokerTableDto.TableState = pokerTable.TableState.ToString();
            pokerTableDto.HeroRate = pokerTable.HeroWinRate.ToString();
            pokerTableDto.VillianRate = pokerTable.VilliansWinRate.ToString();
            pokerTableDto.OpponentsCount = pokerTable.OpponentsCount;
            pokerTableDto.Pot = pokerTable.Pot;
            // Local time at translation, not at insert time.
            pokerTableDto.TimeStamp = DateTime.Now;


            return pokerTableDto;
        }
    }
}
