/*
 * Plays the per-line multiplier animation on sticky icons at the end of re-spins. For each line in
 * the multiplier data it labels the icons with the line's own multiplier and applies that
 * multiplier times the bonus-reel multiplier. The two animations run together, and a short fixed
 * wait follows. Lines are handled one after another, in the order the data provider's collection
 * enumerates them.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.WinProcessors
{
    internal class Slot385MultiplierWinProcessor : ISlot385ReSpinsWinProcessor
    {
        private readonly Slot385ReSpinMultiplierDataProvider _multiplierDataProvider;
        private readonly ISlot317StickyIconRendererController _stickyIconRendererController;
        private readonly ISlotSwitcherModesEngineConfig _switcherConfig;

        public Slot385MultiplierWinProcessor(
            Slot385ReSpinMultiplierDataProvider multiplierDataProvider,
            ISlot317StickyIconRendererController stickyIconRendererController,
            ISlotSwitcherModesEngineConfig switcherConfig)
        {
            _multiplierDataProvider = multiplierDataProvider;
            _stickyIconRendererController = stickyIconRendererController;
            _switcherConfig = switcherConfig;
        }

        /// <summary>
        /// Example: a line with multiplier 2 and a bonus-reel multiplier of 3 shows "x2" and
        /// applies 6; the default of 1 leaves the line multiplier unchanged.
        /// </summary>
        public async Task ProcessAsync(CancellationToken token, int multiplierFromBonusReel = 1)
        {
            var stickyMultiplierDataByRow = _multiplierDataProvider.GetData();
            foreach (var pair in stickyMultiplierDataByRow)
            {
                var line = pair.Key;
                var icons = pair.Value;

                // Both animations target the re-spins slot mode's sticky icons for this line; the
                // pair's Key is the line multiplier and its Value is passed through as the icons
                // to affect.
                var flipFrameForIcons = 
                    _stickyIconRendererController.SetMultiplierAsync(
                        _switcherConfig.RespinSlotMode, line, $"x{icons.Key}", icons.Value, token);

                var makeGoldIcons = _stickyIconRendererController.ApplyMultiplierAsync(
                    _switcherConfig.RespinSlotMode, line, icons.Key * multiplierFromBonusReel, icons.Value, token);
                // The next line starts only after both animations and the fixed GameTimer wait of
                // 300 with no frame pulse, so lines animate in sequence.
                await Task.WhenAll(flipFrameForIcons, makeGoldIcons);
                await GameTimer.Wait(300, null, token);
            }
        }
    }
}
