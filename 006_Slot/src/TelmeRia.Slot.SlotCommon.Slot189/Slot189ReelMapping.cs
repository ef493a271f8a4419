using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using Monosyne;

namespace TelmeRia.Slot.SlotCommon.Slot189
{
    /// <summary>A reel mapping of slot 189 with the zone of the slot that shows its engine (0: the regular slot; 1-3: the respins' zones).</summary>
    public class Slot189ReelMapping : MultiEngineReelMapping
    {
        public readonly int ZoneId;

        public Slot189ReelMapping(Rectangle reel, Size viewReels, WinLinesMapping winLines, IActivityEngineDetector activityDetector, int zoneId)
            : base(reel, viewReels, winLines, activityDetector)
        {
            ZoneId = zoneId;
        }
    }
}
