/*
 * Takes over the wrapped jackpot win processor's win handling at the end of double respins,
 * keeping only its priority and tag compatibility. For a tag it runs the multiplier step with a
 * factor of 1, plays the sticky icon win animation, pushes the single-slot respins win of the
 * tag's slot into the win amount controller, and finally shows the coins animation. The wrapped
 * processor's WinProcessAsync is never called.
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
    internal class Slot385JackpotWinEndDoubleRsProcessorDecorator : ISlot356EndDoubleRsWinProcessor
    {
        private readonly ISlot356EndDoubleRsWinProcessor _jackpotWinProcessor;
        private readonly Slot385DoubleRsMultiplierProcessor _multiplierProcessor;
        private readonly Slot356DoubleRsWinAmountController _winAmountController;
        private readonly ISlot356DoubleRsWinDataProvider _dataProvider;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly Slot356StickyIconsController _stickyIconsController;
        private readonly Slot356ReSpinsWinAnimationAggregationController _winAnimationController;

        public int Priority => _jackpotWinProcessor.Priority;

        public Slot385JackpotWinEndDoubleRsProcessorDecorator(
            ISlot356EndDoubleRsWinProcessor jackpotWinProcessor,
            Slot385DoubleRsMultiplierProcessor multiplierProcessor,
            Slot356DoubleRsWinAmountController winAmountController,
            ISlot356DoubleRsWinDataProvider dataProvider,
            Slot356SlotSwitcherConfig switcherConfig,
            Slot356StickyIconsController stickyIconsController,
            Slot356ReSpinsWinAnimationAggregationController winAnimationController)
        {
            _jackpotWinProcessor = jackpotWinProcessor;
            _multiplierProcessor = multiplierProcessor;
            _winAmountController = winAmountController;
            _dataProvider = dataProvider;
            _switcherConfig = switcherConfig;
            _stickyIconsController = stickyIconsController;
            _winAnimationController = winAnimationController;
        }

        public bool IsCompatible(string tag)
        {
            return _jackpotWinProcessor.IsCompatible(tag);
        }

        public async Task WinProcessAsync(string tag, CancellationToken token)
        {
            // Runs the multiplier step with a factor of 1 before any win animation for this tag.
            await _multiplierProcessor.ProcessAsync(tag, token, 1);

            // Stops before the sticky icon animation if cancellation was requested while the
            // multiplier step ran.
            token.ThrowIfCancellationRequested();
            
            await _stickyIconsController.PlayWinAnimationAsync(tag, token).WithCancellation(token);

            // The win is read by slot id, which the switcher config maps from the tag, and is set
            // only after the sticky icon animation has finished.
            var winAmount = _dataProvider.GetRsSingleSlotWinAmount(_switcherConfig.SlotIdByTag[tag]);
            _winAmountController.Update(winAmount);

            // The coins animation comes last, after the win amount update.
            await _winAnimationController.ShowCoinsAnimationAsync(tag, token);
        }
    }
}
