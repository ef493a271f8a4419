/*
 * Sets up the game parameters as a single multi-engine slot. The 5-wide by 8-high view is mapped
 * in full to one always-active engine. Reel and line counts come from the main config. Scatter
 * icon id 1 and wild icon id 2 are declared both here and in the per-engine parameters. Every
 * engine gets a Slot321IconEnumerator that shares this object's config and condition provider.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.Lines;
using TelmeRia.Slot.Slot.Slot321.Config;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using System.Collections.Generic;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot321
{
    public class Slot321SlotParams : MultiEngineSlotParams
    {
        private readonly Slot321MainConfig _config;
        private readonly IConditionProvider _conditionProvider;

        /// <summary>
        /// Used both by the per-engine parameters in DefineSlotParams and by the reel mapping, so
        /// the two always agree on 5 columns by 8 rows.
        /// </summary>
        protected override Size ViewReelsSize => new Size(5, 8);

        public override GameOrientation InitialSlotOrientation => GameOrientation.CustomOrientation;

        public Slot321SlotParams(Slot321MainConfig config, IConditionProvider conditionProvider)
            :base(-1, -1)
        {
            _config = config;
            _conditionProvider = conditionProvider;
            // The top-level counts come from the config, while the per-engine parameters take
            // theirs from ViewReelsSize. The config must match 5 by 8 for the two to line up.
            ReelCount = config.SlotConfig.ReelCount;
            LineCount = config.SlotConfig.LineCount;

            ScatterIcons = new List<IconDescr>
            {
                new IconDescr(1, 1)
            };

            WildIcons = new List<IconDescr>
            {
                new IconDescr(2, 1)
            };

            ResourceConvention = new MultiEngineResourceNameConvention();
            UseGlobalProviderFactory = true;
        }

        public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
        {
            return null;
        }

        protected override void DefineSlotParams()
        {
            // Exactly one engine parameter set is added, which matches the single reel mapping
            // below.
            Params.Add(GetSlotParams(ViewReelsSize));
        }

        protected override void DefineMapReels()
        {
            // A rectangle at 0,0 with size 5 by 8 covers the whole view.
            // AlwaysActiveEngineDetector keeps this engine active on every spin.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 8), ViewReelsSize, new WinLinesMapping(1, 80), new AlwaysActiveEngineDetector()));
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            // The engine's columns and rows are passed on as the enumerator's reel count and line
            // count.
            return new Slot321IconEnumerator(_config, _conditionProvider, slotColumns, slotRows);
        }

        private DefaultGraphicsSlotParams GetSlotParams(Size slotSize)
        {
            // The scatter and wild descriptors repeat those set in the constructor, so a change to
            // one must be made in both places.
            return new DefaultGraphicsSlotParams
            {
                ReelCount = slotSize.Width,
                LineCount = slotSize.Height,

                ScatterIcons = new List<IconDescr>
                {
                    new IconDescr(1, 1)
                },

                WildIcons = new List<IconDescr>
                {
                    new IconDescr(2, 1)
                },

                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }
    }
}
