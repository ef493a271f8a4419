/*
 * Describes the reel layout and icon roles of a single-engine machine with 5 reels and 4 rows.
 * DefineSlotParams fills the top-level parameters and adds one graphics parameter set.
 * DefineMapReels maps the whole view to one always-active engine.
 */
namespace TelmeRia.Slot.Slot.Slot270
{
    using System.Collections.Generic;
    using TelmeRia.Core.Lines;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Slot.Actions.Lines;
    using TelmeRia.Slot.MultiEngine;
    using TelmeRia.Slot.MultiEngine.ActivityDetectors;
    using TelmeRia.Slot.SlotCommon;
    using ReelsEngine;
    using Slots.Common.Machines.Resources;
    using Monosyne;
    using Monosyne.Scene;
    using ReelsEngine.Machines;
    using Monosyne.Scene.V3;

    internal class Slot270SlotParams : MultiEngineSlotParams
    {
        /// <summary>
        /// Five reels by four lines; DefineMapReels uses this both as the mapped rectangle and as
        /// the view size.
        /// </summary>
        protected override Size ViewReelsSize => new Size(5, 4);

        public Slot270SlotParams()
            : base(-1, -1)
        {
        }

        protected override void DefineSlotParams()
        {
            this.ReelCount = 5;
            this.LineCount = 4;

            this.ResourceConvention = new MultiEngineResourceNameConvention();
            this.BonusIcons = new List<IconDescr>();
            this.ScatterIcons = new List<IconDescr>
            {
                new IconDescr(0, 1), // Scatter
                new IconDescr(31, 1), // FB
            };
            this.WildIcons = new List<IconDescr> { new IconDescr(1, 1) };

            // The graphics parameter set repeats the 5 by 4 layout but with empty scatter, wild
            // and bonus lists.
            base.Params.Add(GetSymbolGraphicsSlotParams());
        }

        private IGraphicsSlotParams GetSymbolGraphicsSlotParams()
        {
            return new TelmeRia.Slot.SlotCommon.DefaultGraphicsSlotParams
            {
                ReelCount = 5,
                LineCount = 4,
                ResourceConvention = new MultiEngineResourceNameConvention(),
                BonusIcons = new List<IconDescr>(),
                ScatterIcons = new List<IconDescr>(),
                WildIcons = new List<IconDescr>()
            };
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new MultiEngineResourceNameConvention();
        }

        protected override void DefineMapReels()
        {
            // One combination per choice of line on each reel: 4 lines over 5 reels gives 4^5 =
            // 1024.
            int numberOfCombinations = TelmeRia.Shared.Utils.Pow(4, 5);

            // A single mapping covers the full view, with win-line numbers running from 1 to the
            // combination count and a detector that keeps the engine active.
            this.ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(this.ViewReelsSize), this.ViewReelsSize,
                    new WinLinesMapping(1, numberOfCombinations),
                    new AlwaysActiveEngineDetector()));
        }

        public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
        {
            return null;
        }
    }
}
