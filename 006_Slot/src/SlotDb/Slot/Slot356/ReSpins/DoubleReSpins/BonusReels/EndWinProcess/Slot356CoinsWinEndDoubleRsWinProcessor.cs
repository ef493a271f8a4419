/*
 * Settles the end of a double re-spin on one tag when its bonus reel shows cash icons. The win is
 * the cash-icon total read from that reel's view plus the re-spin win already recorded for the
 * tag's slot. The switcher config maps the tag twice: to a bonus reel id for reading icons, and to
 * a slot id for the recorded win. The combined amount goes to the win amount controller before the
 * sticky-icon and coin animations start, and those two animations run together.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot317.Jackpot;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Win;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels.EndWinProcess
{
    internal class Slot356CoinsWinEndDoubleRsWinProcessor : ISlot356EndDoubleRsWinProcessor
    {
        private readonly Slot356DoubleRsWinAmountController _winAmountController;
        private readonly ISlot356DoubleRsWinDataProvider _dataProvider;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly Slot356StickyIconsController _stickyIconsController;
        private readonly Slot356BonusReelEngineDoubleRsAggregationProvider _doubleRsAggregationProvider;
        private readonly ISlot317IconsExtractor _iconsExtractor;
        private readonly Slot356ReSpinsWinAnimationAggregationController _winAnimationController;

        /// <summary>
        /// Constant ordering value; the other processors in this folder return 20 (jackpot), 10
        /// (multiplier) and 1 (no bonus reel).
        /// </summary>
        public int Priority => 30;

        public Slot356CoinsWinEndDoubleRsWinProcessor(Slot356DoubleRsWinAmountController winAmountController,
                                                      ISlot356DoubleRsWinDataProvider dataProvider,
                                                      Slot356SlotSwitcherConfig switcherConfig,
                                                      Slot356StickyIconsController stickyIconsController,
                                                      Slot356BonusReelEngineDoubleRsAggregationProvider doubleRsAggregationProvider,
                                                      ISlot317IconsExtractor iconsExtractor,
                                                      Slot356ReSpinsWinAnimationAggregationController winAnimationController)
        {
            _winAmountController = winAmountController;
            _dataProvider = dataProvider;
            _switcherConfig = switcherConfig;
            _stickyIconsController = stickyIconsController;
            _doubleRsAggregationProvider = doubleRsAggregationProvider;
            _iconsExtractor = iconsExtractor;
            _winAnimationController = winAnimationController;
        }

        public bool IsCompatible(string tag)
        {
            // Any cash total at or below 0.00001 counts as no coins, so this processor declines a
            // reel with no cash icons or with a zero total.
            return GetCoinsWinAmount(tag) > 0.00001f;
        }

        public Task WinProcessAsync(string tag, CancellationToken token)
        {
            var slotId = _switcherConfig.SlotIdByTag[tag];
            var rsWinAmount = _dataProvider.GetRsSingleSlotWinAmount(slotId);

            var coinsWinAmount = GetCoinsWinAmount(tag);
            // For example, cash icons worth 50 and a recorded re-spin win of 120 give 170.
            var winAmount = coinsWinAmount + rsWinAmount;

            _winAmountController.Update(winAmount);

            // The amount is updated before this check, so a cancelled token still leaves the
            // controller holding the new amount but starts no animation.
            token.ThrowIfCancellationRequested();

            // The sticky-icon win animation and the coin animation start together, and the
            // combined task is wrapped with the same token.
            return Task.WhenAll(_stickyIconsController.PlayWinAnimationAsync(tag, token),
                                _winAnimationController.ShowCoinsAnimationAsync(tag, token))
                       .WithCancellation(token);
        }

        private double GetCoinsWinAmount(string tag)
        {
            var drawableIndexCollectionsMap = _doubleRsAggregationProvider.GetViewReels(_switcherConfig.BonusReelIdByTag[tag]);
            return _iconsExtractor.GetWinFromCashIcons(drawableIndexCollectionsMap);
        }
    }
}
