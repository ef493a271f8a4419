/*
 * Settles the end of a double re-spin on one tag when the tag's bonus reel active condition is not
 * satisfied. Sticky icons play their win animation, then the recorded re-spin win for the tag's
 * slot goes to the win amount controller and the coin animation follows. Nothing is added from
 * bonus reel icons or multipliers.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Win;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels.EndWinProcess
{
    internal class Slot356NoBonusReelWinEndDoubleRsWinProcessor : ISlot356EndDoubleRsWinProcessor
    {
        private readonly ISlot356DoubleRsWinDataProvider _winDataProvider;
        private readonly Slot356DoubleRsWinAmountController _winAmountController;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly Slot356StickyIconsController _stickyIconsController;
        private readonly Slot356ReSpinsWinAnimationAggregationController _winAnimationController;

        /// <summary>
        /// Lowest ordering value of the four processors in this folder.
        /// </summary>
        public int Priority => 1;

        public Slot356NoBonusReelWinEndDoubleRsWinProcessor(ISlot356DoubleRsWinDataProvider winDataProvider,
                                                            Slot356DoubleRsWinAmountController winAmountController,
                                                            Slot356SlotSwitcherConfig switcherConfig,
                                                            Slot356StickyIconsController stickyIconsController,
                                                            Slot356ReSpinsWinAnimationAggregationController winAnimationController)
        {
            _winDataProvider = winDataProvider;
            _winAmountController = winAmountController;
            _switcherConfig = switcherConfig;
            _stickyIconsController = stickyIconsController;
            _winAnimationController = winAnimationController;
        }

        public bool IsCompatible(string tag)
        {
            // Unlike the other three processors, this test reads no reel icons or multiplier, only
            // the tag's activation condition.
            return _winDataProvider.BonusReelActiveConditionByTag[tag].IsSatisfied() == false;
        }

        public async Task WinProcessAsync(string tag, CancellationToken token)
        {
            // No explicit cancellation check comes first; the token goes only to the animations,
            // and the amount update runs after the sticky animation completes.
            await _stickyIconsController.PlayWinAnimationAsync(tag, token).WithCancellation(token);

            var slotId = _switcherConfig.SlotIdByTag[tag];
            var winAmount = _winDataProvider.GetRsSingleSlotWinAmount(slotId);

            _winAmountController.Update(winAmount);
            await _winAnimationController.ShowCoinsAnimationAsync(tag, token);
        }
    }
}
