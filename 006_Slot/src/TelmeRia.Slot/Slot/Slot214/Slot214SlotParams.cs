using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot214
{
    /// <summary>
    /// Slot 214's params: view reels of ten reels of three lines, the left regular slot on reels 0-4 (engine 0), the right
    /// one on reels 5-9 (engine 1) and the free spins slot on reels 0-4 (engine 2, a guess: its scatter reel is the view
    /// reels' fourth, as Slot214FreeSpinsCounterComponent reads it). Which engines are active the slot switcher tells,
    /// through the engines' activity bridges. The regular slots' reels spin with the active icons only while the inactive
    /// icons are filtered out. The win lines: the left slot's and the free spins slot's 1-50, the right slot's 51-100
    /// (a guess).
    /// </summary>
    internal class Slot214SlotParams : MultiEngineSlotParams
    {
        private const int SlotReelCount = 5;
        private const int SlotLineCount = 3;

        private readonly IInactiveIconsProvider _inactiveIconsProvider;
        private readonly IList<ActivityDetectorBridge> _detectors;

        protected override Size ViewReelsSize => new Size(SlotReelCount * 2, SlotLineCount);

        public Slot214SlotParams(IInactiveIconsProvider inactiveIconsProvider, IList<ActivityDetectorBridge> detectors)
            : base(-1, -1)
        {
            _inactiveIconsProvider = inactiveIconsProvider;
            _detectors = detectors;
        }

        protected override void DefineSlotParams()
        {
            for (var engineIndex = 0; engineIndex < _detectors.Count; engineIndex++)
            {
                Params.Add(new DefaultGraphicsSlotParams
                {
                    ReelCount = SlotReelCount,
                    LineCount = SlotLineCount,
                    WildIcons = new List<IconDescr> { new IconDescr(2, 1) },
                    ResourceConvention = new MultiEngineResourceNameConvention()
                });
            }
        }

        protected override void DefineMapReels()
        {
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 0, SlotReelCount, SlotLineCount), ViewReelsSize, new WinLinesMapping(1, 50), _detectors[0]));
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(SlotReelCount, 0, SlotReelCount, SlotLineCount), ViewReelsSize, new WinLinesMapping(51, 50),
                _detectors[1]));
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 0, SlotReelCount, SlotLineCount), ViewReelsSize, new WinLinesMapping(1, 50), _detectors[2]));
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            return Slot214Constants.RegularEngineIds.Contains(engineIndex)
                ? new Slot214IconEnumerator(slotColumns, slotRows, _inactiveIconsProvider)
                : base.CreateIconEnumerator(engineIndex, slotColumns, slotRows);
        }
    }
}
