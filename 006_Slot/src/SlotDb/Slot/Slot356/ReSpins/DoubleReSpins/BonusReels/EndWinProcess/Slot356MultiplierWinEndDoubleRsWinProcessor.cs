/*
 * Settles the end of a double re-spin on one tag when the tag's bonus reel multiplier is above 1.
 * The sticky-icon win animation and the multiplier animation run together first. The recorded
 * re-spin win for the tag's slot is then multiplied and pushed to the win amount controller.
 * Finally the sticky icons apply the multiplier while the coin multiplier animation plays.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Win;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels.EndWinProcess
{
    internal class Slot356MultiplierWinEndDoubleRsWinProcessor : ISlot356EndDoubleRsWinProcessor
    {
        private const int DefaultMultiplier = 1;

        private readonly Slot356DoubleRsWinAmountController _winAmountController;
        private readonly ISlot356DoubleRsWinDataProvider _dataProvider;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly Slot356StickyIconsController _stickyIconsController;
        private readonly Slot356ReSpinsWinAnimationAggregationController _winAnimationController;

        public int Priority => 10;

        public Slot356MultiplierWinEndDoubleRsWinProcessor(Slot356DoubleRsWinAmountController winAmountController,
                                                           ISlot356DoubleRsWinDataProvider dataProvider,
                                                           Slot356SlotSwitcherConfig switcherConfig,
                                                           Slot356StickyIconsController stickyIconsController,
                                                           Slot356ReSpinsWinAnimationAggregationController winAnimationController)
        {
            _winAmountController = winAmountController;
            _dataProvider = dataProvider;
            _switcherConfig = switcherConfig;
            _stickyIconsController = stickyIconsController;
            _winAnimationController = winAnimationController;
        }

        public bool IsCompatible(string tag)
        {
            // A multiplier of exactly 1 means no multiplier, so this processor declines it.
            return _dataProvider.GetBonusReelMultiplier(tag) > DefaultMultiplier;
        }

        public async Task WinProcessAsync(string tag, CancellationToken token)
        {
            // Read once and reused for both animation pairs and for the amount, so all three use
            // the same value.
            var multiplier = _dataProvider.GetBonusReelMultiplier(tag);

            token.ThrowIfCancellationRequested();

            await Task.WhenAll(_stickyIconsController.PlayWinAnimationAsync(tag, token).WithCancellation(token),
                               _winAnimationController.ShowMultiplierWinAnimationAsync(tag, multiplier, token))
                      .WithCancellation(token);

            var slotId = _switcherConfig.SlotIdByTag[tag];
            var rsWinAmount = _dataProvider.GetRsSingleSlotWinAmount(slotId);

            // For example, a re-spin win of 40 with multiplier 3 gives 120; this update lands
            // between the two animation pairs.
            var winAmount = rsWinAmount * multiplier;

            _winAmountController.Update(winAmount);

            // Runs only after the first pair finishes, so the multiplier is applied to the icons
            // after the win amount has already been updated.
            await Task.WhenAll(_stickyIconsController.ApplyMultiplierAsync(tag, multiplier, token),
                               _winAnimationController.ShowCoinsMultiplierAnimationAsync(tag, multiplier, token))
                      .WithCancellation(token);
        }
    }
}
