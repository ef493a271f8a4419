/*
 * Takes over the wrapped multiplier win processor's handling at the end of double respins, keeping
 * only its priority and tag compatibility. For a tag it reads the bonus reel multiplier, plays the
 * sticky icon win animation together with the multiplier win animation, then the multiplier
 * animation together with applying the multiplier to the sticky icons, then runs the multiplier
 * step with that factor. Finally it sets the win amount to the slot's respins win times the
 * multiplier and shows the coins animation.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels.EndWinProcess;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Win;
using TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleRegularReSpinsWithMultiplier.Multiplier;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleReSpins.EndWinProcess
{
    internal class Slot385MultiplierWinEndDoubleRsProcessorDecorator : ISlot356EndDoubleRsWinProcessor
    {
        private readonly Slot356DoubleRsWinAmountController _winAmountController;
        private readonly ISlot356DoubleRsWinDataProvider _dataProvider;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly Slot356StickyIconsController _stickyIconsController;
        private readonly Slot356ReSpinsWinAnimationAggregationController _winAnimationController;
        private readonly ISlot356EndDoubleRsWinProcessor _multiplierDoubleRsWinProcessor;
        private readonly Slot385DoubleRsMultiplierProcessor _multiplierProcessor;

        public int Priority => _multiplierDoubleRsWinProcessor.Priority;

        public Slot385MultiplierWinEndDoubleRsProcessorDecorator(
            Slot356DoubleRsWinAmountController winAmountController,
            ISlot356DoubleRsWinDataProvider dataProvider,
            Slot356SlotSwitcherConfig switcherConfig,
            Slot356StickyIconsController stickyIconsController,
            Slot356ReSpinsWinAnimationAggregationController winAnimationController,
            ISlot356EndDoubleRsWinProcessor multiplierDoubleRsWinProcessor,
            Slot385DoubleRsMultiplierProcessor multiplierProcessor)
        {
            _winAmountController = winAmountController;
            _dataProvider = dataProvider;
            _switcherConfig = switcherConfig;
            _stickyIconsController = stickyIconsController;
            _winAnimationController = winAnimationController;
            _multiplierDoubleRsWinProcessor = multiplierDoubleRsWinProcessor;
            _multiplierProcessor = multiplierProcessor;
        }

        public bool IsCompatible(string tag)
        {
            return _multiplierDoubleRsWinProcessor.IsCompatible(tag);
        }

        public async Task WinProcessAsync(string tag, CancellationToken token)
        {
            // The multiplier is read once and reused for every animation, the sticky icon update,
            // the multiplier step and the win amount, so all of them agree on one value.
            var multiplier = _dataProvider.GetBonusReelMultiplier(tag);
            
            token.ThrowIfCancellationRequested();
            
            // Both tasks start together and the method waits for both before the next pair begins,
            // so the multiplier animation and its application to sticky icons never overlap the
            // win animations.
            await Task.WhenAll(
                    _stickyIconsController.PlayWinAnimationAsync(tag, token).WithCancellation(token),
                    _winAnimationController.ShowMultiplierWinAnimationAsync(tag, multiplier, token))
                .WithCancellation(token);
            
            await Task.WhenAll(
                _winAnimationController.ShowMultiplierAnimationAsync(tag, multiplier, token).WithCancellation(token),
                _stickyIconsController.ApplyMultiplierAsync(tag, multiplier, token));
            
            await _multiplierProcessor.ProcessAsync(tag, token, multiplier);

            // Example: a single-slot respins win of 500 with a bonus reel multiplier of 3 sets the
            // displayed win to 1500; the value held by the data provider is not changed here.
            var winAmount = _dataProvider.GetRsSingleSlotWinAmount(_switcherConfig.SlotIdByTag[tag]) * multiplier;
            _winAmountController.Update(winAmount);
            
            await _winAnimationController.ShowCoinsAnimationAsync(tag, token).WithCancellation(token);
        }
    }
}
