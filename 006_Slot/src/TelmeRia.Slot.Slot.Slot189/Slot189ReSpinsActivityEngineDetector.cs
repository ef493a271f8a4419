using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;

namespace TelmeRia.Slot.Slot.Slot189.ActivityDetectors
{
    /// <summary>
    /// The engine of a respins zone that opens late (zone 2: line 1, zone 3: line 0 of the view reels): active in respins
    /// while the response's view reels hold icons on its line (a locked line comes without icons: -1 or none).
    /// </summary>
    public class Slot189ReSpinsActivityEngineDetector : ReSpinsActivityEngineDetector
    {
        private readonly int _zoneId;

        public Slot189ReSpinsActivityEngineDetector(int zoneId)
        {
            _zoneId = zoneId;
        }

        public override bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            var line = 3 - _zoneId;
            return base.IsActive(viewReels, current, previous)
                   && viewReels != null && viewReels.Count > 0
                   && viewReels.All(reel => reel != null && line < reel.Count && reel[line] >= 0);
        }
    }
}
