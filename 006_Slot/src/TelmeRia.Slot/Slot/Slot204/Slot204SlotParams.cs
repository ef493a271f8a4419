using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine.Win;

namespace TelmeRia.Slot.Slot.Slot204
{
    /// <summary>
    /// Slot 204's reel engines: slot 137's (the 5x3 regular engine, three respin rows, the 5x3 animation engine), the
    /// regular one resting in free spins, and the free spins engines of Slot204Constants.FreeSpinsEngineIndexes: the
    /// giant reel over reels 1-3 (Slot204Constants.GiantReelBounds) and the outer reels 0 and 4, three rows each.
    /// </summary>
    internal class Slot204SlotParams : Slot137SlotParams
    {
        protected override void DefineSlotParams()
        {
            base.DefineSlotParams();
            var giant = Slot204Constants.GiantReelBounds;
            var giantReel = GetOneReelSlotParams(giant.Height);
            giantReel.ReelCount = giant.Width;
            giantReel.ScatterIcons = new List<global::ReelsEngine.IconDescr> { new global::ReelsEngine.IconDescr(Slot204Constants.GiantScatterIconId, giant.Height) };
            giantReel.WildIcons = new List<global::ReelsEngine.IconDescr> { new global::ReelsEngine.IconDescr(Slot204Constants.GiantWildIconId, giant.Height) };
            Params.Add(giantReel); //giant reel
            Params.Add(GetOneReelSlotParams(3)); //reel 0 in free spins
            Params.Add(GetOneReelSlotParams(3)); //reel 4 in free spins
        }

        private DefaultGraphicsSlotParams GetOneReelSlotParams(int rowsCount)
        {
            var slotParams = GetDefaultGraphicsSlotParam(rowsCount);
            slotParams.ReelCount = 1;
            return slotParams;
        }

        protected override void DefineMapReels()
        {
            base.DefineMapReels();
            var giant = Slot204Constants.GiantReelBounds;
            ReelMappings.Add(new MultiEngineReelMapping(giant, ViewReelsSize, WinLinesMapping.Wrong, new FreeSpinsActivityEngineDetector()));
            ReelMappings.Add(new MultiEngineReelMapping(new Monosyne.Rectangle(0, 0, 1, 3), ViewReelsSize, WinLinesMapping.Wrong, new FreeSpinsActivityEngineDetector()));
            ReelMappings.Add(new MultiEngineReelMapping(new Monosyne.Rectangle(4, 0, 1, 3), ViewReelsSize, WinLinesMapping.Wrong, new FreeSpinsActivityEngineDetector()));
        }

        protected override IActivityEngineDetector CreateRegularActivityDetector() =>
            new CompositeActivityEngineDetector(new ReSpinsInactivityEngineDetector(), new FreeSpinsInactivityEngineDetector());
    }
}
