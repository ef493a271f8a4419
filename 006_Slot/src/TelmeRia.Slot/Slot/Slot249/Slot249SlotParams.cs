using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Core;
using TelmeRia.Core.Lines;
using TelmeRia.Shared;
using ReelsEngine;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot249
{
    /// <summary>
    /// Slot 249 SlotParams: one reel engine of five reels of three rows, always active, paying by ways as its
    /// sibling 125 (whose spin, scatter, free spins and bonus animations it uses) does: no line model, no line renderer
    /// (the builder removes it). The scatter and wild icons are 125's (guesses: nothing of 249 names them).
    /// </summary>
    public class Slot249SlotParams : MultiEngineSlotParams
    {
        public Slot249SlotParams() : base(-1, -1)
        {
            FooterType = FooterType.Default;
            SuppressLinesChangedReDraw = true;
        }

        protected override void DefineSlotParams()
        {
            Params.Add(new DefaultGraphicsSlotParams
            {
                LineCount = 3,
                ReelCount = 5,
                ScatterIcons = new List<IconDescr> { new IconDescr(1, 1) },
                WildIcons = new List<IconDescr> { new IconDescr(2, 1) },
                ResourceConvention = new MultiEngineResourceNameConvention()
            });
        }

        protected override void DefineMapReels()
        {
            ReelMappings.Add(new MultiEngineReelMapping(
                reel: new Rectangle(0, 0, 5, 3),
                viewReels: new Size(5, 3),
                winLines: new WinLinesMapping(1, Utils.Pow(3, 5)),
                activityDetector: new AlwaysActiveEngineDetector()));
        }

        protected override Size ViewReelsSize => new Size(5, 3);

        public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
        {
            return null;
        }
    }
}
