/*
 * Turns a player's minigame selection into a result. It sends the choice through the minigame
 * requestor and builds one pack per bingo-pack prize in the reply. It then moves the winning pack
 * to the selected position and copies the outcome into the current spin response and the footer's
 * win display. The current spin response must already hold a final puzzle item, which is read
 * before the request is sent.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Minigame
{
    public class Slot311MinigameSelectionHandler
    {
        private readonly ISpinStopFooter _spinStopFooter;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot311MinigameRequestor _minigameRequestor;

        public Slot311MinigameSelectionHandler(
            ISpinStopFooter spinStopFooter,
            IResponseProvider<SpinResponse> responseProvider,
            Slot311MinigameRequestor minigameRequestor
        )
        {
            _spinStopFooter = spinStopFooter;
            _responseProvider = responseProvider;
            _minigameRequestor = minigameRequestor;
        }

        public async Task<Slot311MinigameResult> HandleSelectionAsync(int selection, CancellationToken token)
        {
            var puzzleMessage = _responseProvider.Current.GetFinalPuzzleItem();
            var result = new Slot311MinigameResult();
            var bonusClickResponse = (await _minigameRequestor.ChooseAsync(selection, token));
            // The pack count is the number of BingoPack prize messages. Prize ids must run from 0
            // to count−1, each with a matching Multipliers message, because First throws
            // InvalidOperationException when no message matches.
            var packsCount = bonusClickResponse.bonusPrizeMessages.Count(m => m.type == BonusPrizeType.BingoPack);

            result.Selection = selection;
            result.Picks = bonusClickResponse.finalPick;
            result.Multiplier = bonusClickResponse.finalMultiplier;
            result.Packs = new System.Collections.Generic.List<Slot311MinigamePack>();

            for (var i = 0; i < packsCount; ++i)
            {
                var win = bonusClickResponse.bonusPrizeMessages.First(m => m.id == i && m.type == BonusPrizeType.BingoPack);
                var multipliers =
                    bonusClickResponse.bonusPrizeMessages.First(m => m.id == i && m.type == BonusPrizeType.Multipliers);

                // The average bet is truncated before multiplying; for example, an averageBet of
                // 12.7 and a prize value of 5 give a WinAmount of 60.
                result.Packs.Add(new Slot311MinigamePack
                {
                    WinAmount = (long)(System.Math.Truncate(bonusClickResponse.averageBet) * win.value),
                    Multiplier = multipliers.multiplier,
                    Picks = multipliers.picksNumber
                });
            }

            // levelAmount indexes the winning pack, which is removed and reinserted at the
            // selection index so the won pack sits where the player picked. For example, packs A,
            // B, C with levelAmount 2 and selection 0 become C, A, B. Both indexes must lie in 0
            // to count−1, or the list throws ArgumentOutOfRangeException.
            var winPack = result.Packs[(int)bonusClickResponse.levelAmount];
            result.Packs.Remove(winPack);
            result.Packs.Insert(selection, winPack);

            puzzleMessage.finalMultiplier = bonusClickResponse.finalMultiplier;
            puzzleMessage.finalPick = bonusClickResponse.finalPick;
            // The response is marked as no longer a bonus, and its win type and amount take the
            // winning pack's values, so later reads of the current response see the minigame
            // outcome.
            _responseProvider.Current.IsBonus = false;
            _responseProvider.Current.WinType = bonusClickResponse.winType.ParseValuedEnum<ExtraWinType>();
            _responseProvider.Current.WinAmount = winPack.WinAmount;

            _spinStopFooter.SetWin(winPack.WinAmount, winPack.WinAmount);

            return result;
        }
    }
}
