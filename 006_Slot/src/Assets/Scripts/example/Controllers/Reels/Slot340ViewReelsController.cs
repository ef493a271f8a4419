/*
 * Fills one engine's reels with icons in one of three ways: a random reel set drawn from an icon
 * range, a reel set drawn from a single icon id, or a grid the caller supplies. The first two size
 * the set from that engine's line and reel counts and hand it to the icons switcher before
 * replacing that engine's top tapes. The third only hands the grid to the switcher.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot277.Icons;

namespace TelmeRia.Slot.Slot.Slot340.Reels
{
    public class Slot340ViewReelsController
    {
        private readonly Slot277ReelSetRangeRandomizer _reelSetRangeRandomizer;
        private readonly Slot273IconsSwitcher _iconsSwitcher;
        private readonly IMultiEngineSlotParams _multiEngineSlotParams;
        private readonly Slot340TopTapesReplacer _tapesReplacer;

        public Slot340ViewReelsController(Slot277ReelSetRangeRandomizer reelSetRangeRandomizer,
            Slot273IconsSwitcher iconsSwitcher,
            IMultiEngineSlotParams multiEngineSlotParams,
            Slot340TopTapesReplacer tapesReplacer)
        {
            _reelSetRangeRandomizer = reelSetRangeRandomizer;
            _iconsSwitcher = iconsSwitcher;
            _multiEngineSlotParams = multiEngineSlotParams;
            _tapesReplacer = tapesReplacer;
        }

        /// <summary>
        /// engineIndex is used directly as an index into _multiEngineSlotParams.Params, so it must
        /// be a valid position there.
        /// </summary>
        public void SetRandomIconsOnReels(int engineIndex, Range range)
        {
            var graphicsSlotParams = _multiEngineSlotParams.Params[engineIndex];
            var reelSet =
                _reelSetRangeRandomizer.RandomReelSet(graphicsSlotParams.LineCount, graphicsSlotParams.ReelCount,
                    range);
            _iconsSwitcher.SetCurrentIconsForEngine(engineIndex, reelSet);
            // Top tapes are replaced only after the switcher has the new icons for this engine.
            _tapesReplacer.ReplaceTopTapes(engineIndex);
        }

        /// <summary>
        /// Unlike the other two setters, this one does not call ReplaceTopTapes.
        /// </summary>
        public void SetIconsOnReels(int engineIndex, List<List<int>> viewReels)
        {
            _iconsSwitcher.SetCurrentIconsForEngine(engineIndex, viewReels);
        }

        /// <summary>
        /// Passes a range whose two ends are both iconId to the same randomizer used by
        /// SetRandomIconsOnReels, so the only icon the range allows is iconId.
        /// </summary>
        public void SetIconOnReels(int engineIndex, int iconId)
        {
            var graphicsSlotParams = _multiEngineSlotParams.Params[engineIndex];
            var reelSet =
                _reelSetRangeRandomizer.RandomReelSet(graphicsSlotParams.LineCount, graphicsSlotParams.ReelCount,
                    new Range(iconId, iconId));
            _iconsSwitcher.SetCurrentIconsForEngine(engineIndex, reelSet);
            _tapesReplacer.ReplaceTopTapes(engineIndex);
        }
    }
}
