/*
 * Settles the win at the end of regular re-spins, choosing one of two paths by whether the mega
 * jackpot condition holds when ProcessAsync is called. The normal path has the bonus reel resolve
 * the re-spin and free-spin amounts first, then feeds its result through the mega jackpot and
 * jackpot handlers. The mega path skips the bonus reel spin and sends the amounts through the
 * handlers in a different order.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.SlotMode;
using TelmeRia.Slot.Slot.Slot305.Jackpot;
using TelmeRia.Slot.Slot.Slot317.ReSpins;
using TelmeRia.Slot.Slot.Slot356.Configs;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins
{
    internal class Slot356EndRegularReSpinsWinProcessor : ISlot356EndReSpinsWinProcessor
    {
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly Slot305JackpotHandlerController _jackpotHandlerController;
        private readonly Slot317BonusReelController _bonusReelController;
        private readonly ICondition _isMegaJpWin;

        public Slot356EndRegularReSpinsWinProcessor(Slot305JackpotHandlerController jackpotHandlerController,
            Slot317BonusReelController bonusReelController,
            IConditionProvider conditionProvider,
            Slot356SlotSwitcherConfig switcherConfig)
        {
            _switcherConfig = switcherConfig;
            _jackpotHandlerController = jackpotHandlerController;
            _bonusReelController = bonusReelController;
            _isMegaJpWin = conditionProvider.GetCondition<ICondition>("IsMegaJackpotWin");
        }

        public Task ProcessAsync(double rsWinAmount, double fsWinAmount, int multiplier, CancellationToken token)
        {
            return _isMegaJpWin.IsSatisfied()
                ? ProcessMegaWinAsync(rsWinAmount, fsWinAmount, multiplier, token)
                : ProcessWinAsync(rsWinAmount, fsWinAmount, multiplier, token);
        }

        /// <summary>
        /// Each step's returned amount becomes the next step's input: the bonus reel result, then
        /// mega jackpot handling, then the jackpots for the regular re-spins mode with the
        /// multiplier.
        /// </summary>
        private async Task ProcessWinAsync(double rsWinAmount, double fsWinAmount, int multiplier, CancellationToken token)
        {
            var bonusWinAmount = await _bonusReelController.ProcessWinAsync(rsWinAmount, fsWinAmount, token).WithCancellation(token);

            bonusWinAmount = await _jackpotHandlerController.ProcessMegaJackpotWinAsync(bonusWinAmount, token);

            await _jackpotHandlerController.ProcessJackpotsWinAsync(_switcherConfig.RegularReSpinsSlotMode, bonusWinAmount, multiplier, token).WithCancellation(token);
        }

        /// <summary>
        /// Only fsWinAmount goes through the jackpot handlers, and rsWinAmount is added afterwards.
        /// For example, with fsWinAmount 100 and rsWinAmount 40, handlers returning 250 lead to 290
        /// being passed to ProcessNoBonusReelAsync.
        /// </summary>
        private async Task ProcessMegaWinAsync(double rsWinAmount, double fsWinAmount, int multiplier, CancellationToken token)
        {
            var sumWin = await _jackpotHandlerController.ProcessMegaJackpotWinAsync(fsWinAmount, token);

            sumWin = await _jackpotHandlerController.ProcessJackpotsWinAsync(_switcherConfig.RegularReSpinsSlotMode, sumWin, multiplier, token).WithCancellation(token);

            sumWin += rsWinAmount;

            await _bonusReelController.ProcessNoBonusReelAsync(sumWin, token);
        }
    }
}
