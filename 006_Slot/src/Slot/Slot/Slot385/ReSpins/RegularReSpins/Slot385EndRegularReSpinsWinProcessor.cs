/*
 * Settles the win at the end of regular re-spins by picking one of three paths: no bonus reel,
 * bonus reel, or bonus reel with a mega jackpot. Each path passes a running amount through the
 * bonus reel controller, the jackpot handler and the multiplier win processor, each of which can
 * turn the amount into a new one. The two conditions are resolved once, by name, in the
 * constructor, but they are evaluated again on every call, so the path follows the current game
 * state.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpins.BonusReel;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.WinProcessors;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpins
{
    internal class Slot385EndRegularReSpinsWinProcessor : ISlot356EndReSpinsWinProcessor
    {
        private readonly Slot385MultiplierWinProcessor _multiplierWinProcessor;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly Slot385JackpotHandlerController _jackpotHandlerController;
        private readonly Slot385BonusReelController _bonusReelProcessor;
        private readonly ICondition _bonusReelActiveCondition;
        private readonly ICondition _isMegaJpWin;

        public Slot385EndRegularReSpinsWinProcessor(Slot385MultiplierWinProcessor multiplierWinProcessor, Slot385JackpotHandlerController jackpotHandlerController,
            Slot385BonusReelController bonusReelProcessor, IConditionProvider conditionProvider, Slot356SlotSwitcherConfig switcherConfig)
        {
            _multiplierWinProcessor = multiplierWinProcessor;
            _switcherConfig = switcherConfig;
            _jackpotHandlerController = jackpotHandlerController;
            _bonusReelProcessor = bonusReelProcessor;
            _isMegaJpWin = conditionProvider.GetCondition<ICondition>("IsMegaJackpotWin");
            _bonusReelActiveCondition = conditionProvider.GetCondition<ICondition>("IsBonusReelActive");
        }

        public Task ProcessAsync(double rsWinAmount, double fsWinAmount, int multiplier, CancellationToken token)
        {
            // The bonus reel condition is checked before the mega jackpot condition, so a mega
            // jackpot is handled only while the bonus reel is active.
            return !_bonusReelActiveCondition.IsSatisfied()
                ? ProcessNoBonusReel(rsWinAmount, fsWinAmount, multiplier, token)
                : ProcessBonusReel(rsWinAmount, fsWinAmount, multiplier, token);
        }

        private async Task ProcessNoBonusReel(double rsWinAmount, double fsWinAmount, int multiplier, CancellationToken token)
        {
            // The multiplier processor finishes before any amount is handed on, and its own result
            // is not used here.
            await _multiplierWinProcessor.ProcessAsync(token, 1);

            // Re-spin and free-spin wins are merged before the bonus reel step, e.g. 100 + 50 =
            // 150. The amount that step returns, not 150, becomes the base for jackpot processing.
            var winAmount = await _bonusReelProcessor.ProcessNoBonusReelAsync(rsWinAmount + fsWinAmount, token);
            await _jackpotHandlerController.ProcessJackpotsWinAsync(_switcherConfig.RegularReSpinsSlotMode, winAmount, multiplier, token).WithCancellation(token);
        }

        private async Task ProcessBonusReel(double rsWinAmount, double fsWinAmount, int multiplier, CancellationToken token)
        {
            // The mega path returns early, so the regular bonus reel win and jackpot steps below
            // never run for it.
            if(_isMegaJpWin.IsSatisfied())
            {
                await ProcessMegaWinAsync(rsWinAmount, fsWinAmount, multiplier, token);
                return;
            }

            // Unlike the no-bonus path, the two wins are passed separately, and the bonus reel
            // controller combines them itself.
            var winAmount = await _bonusReelProcessor.ProcessWinAsync(rsWinAmount, fsWinAmount, token).WithCancellation(token);
            await _jackpotHandlerController.ProcessJackpotsWinAsync(_switcherConfig.RegularReSpinsSlotMode, winAmount, multiplier, token).WithCancellation(token);
        }

        private async Task ProcessMegaWinAsync(double rsWinAmount, double fsWinAmount, int multiplier, CancellationToken token)
        {
            // Only the free-spin win goes into the mega jackpot step. The re-spin win is added
            // after all jackpots, e.g. mega result 1000, jackpots raise it to 1500, then 1500 +
            // 100 re-spin = 1600.
            var winAmount = await _jackpotHandlerController.ProcessMegaJackpotWinAsync(fsWinAmount, token);
            winAmount = await _jackpotHandlerController.ProcessJackpotsWinAsync(_switcherConfig.RegularReSpinsSlotMode, winAmount, multiplier, token).WithCancellation(token);
            winAmount += rsWinAmount;

            // Here the multiplier processor runs after the jackpots, not first. The bonus reel
            // step receives the final total, and its return value is discarded.
            await _multiplierWinProcessor.ProcessAsync(token, 1);
            await _bonusReelProcessor.ProcessNoBonusReelAsync(winAmount, token);
        }
    }
}
