/*
 * Sets up a five-reel by three-row view built from four reel engines. Three sub-grids sit side by
 * side (two reels of three rows, one reel of six rows, two reels of three rows), and a fourth
 * engine covers the full area. DefineSlotParams and DefineMapReels each add four entries in the
 * same order, with matching reel counts, so entry n in Params goes with entry n in ReelMappings.
 * CreateLineModel builds the multi-line provider from Params and the injected config, keeps one
 * line model per engine, and hands back the first.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot315.Config;
using TelmeRia.Slot.Slot.Slot315.ExtendedReel;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot315
{
    internal class Slot315SlotParams : MultiEngineWithAnimEngineSlotParams
    {
        private readonly Slot315EnginesConfig _config;

        protected override Size ViewReelsSize => new Size(5, 3);

        /// <summary>
        /// The empty BonusIcons list means later readers get an empty collection rather than null.
        /// The remaining flags are fixed for this game and do not depend on the config.
        /// </summary>
        public Slot315SlotParams(Slot315EnginesConfig config) : base(3, 5, 3)
        {
            _config = config;
            FooterType = FooterType.SpinFreeSpin;
            BonusIcons = new List<ReelsEngine.IconDescr>();
            UseGlobalProviderFactory = true;
            IsCustomFreeSpinsCounter = true;
        }

        protected override MultiLineProvider CreateMultiLineProvider()
        {
            return new Slot315MultiLineProvider(Params, _config);
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new SeparatedResourceNameConvention();
        }

        protected override void DefineSlotParams()
        {
            // Each call passes reel count, line count, scatter icon id and wild icon id. For
            // example, the first engine has 2 reels, 3 lines, scatter 1 and wild 2. Reordering
            // these calls breaks their pairing with the mappings in DefineMapReels.
            Params.Add(GetGraphicsSlotParam(2, 3, 1 , 2));
            Params.Add(GetGraphicsSlotParam(1, 6, 28 , 29));
            Params.Add(GetGraphicsSlotParam(2, 3, 16 , 17));
            Params.Add(GetGraphicsSlotParam(5, 6, 1 , 2));
        }

        /// <summary>
        /// Every engine gets exactly one scatter icon and one wild icon, each built with 1 as the
        /// second IconDescr argument. Each also gets its own empty bonus list.
        /// </summary>
        protected DefaultGraphicsSlotParams GetGraphicsSlotParam(int reelCount, int lineCount, int scatterId, int wildId)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = lineCount,
                ResourceConvention = new MultiEngineResourceNameConvention(),
                ScatterIcons = new List<ReelsEngine.IconDescr>{new ReelsEngine.IconDescr(scatterId, 1)},
                WildIcons = new List<ReelsEngine.IconDescr>{new ReelsEngine.IconDescr(wildId, 1)},
                BonusIcons = new List<ReelsEngine.IconDescr>()
            };
        }
        
        protected override void DefineMapReels()
        {
            // The detector wraps one always-active detector and is attached only to the full-area
            // mapping. The three sub-grid mappings are built without one.
            var detector = new Slot141.Engine.InActivityEngineDetector(new MultiEngine.ActivityDetectors.IActivityEngineDetector[]
            {
                new MultiEngine.ActivityDetectors.AlwaysActiveEngineDetector(),
            });
            // Rectangles are (x, y, width, height) in the full grid. Columns 0–1, column 2 and
            // columns 3–4 together tile all five reels.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 2, 3), new Size(2, 3),
                                                        WinLinesMapping.Wrong));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(2, 0, 1, 6), new Size(1, 6),
                                                        WinLinesMapping.Wrong));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(3, 0, 2, 3), new Size(2, 3),
                                                        WinLinesMapping.Wrong));
            // This mapping spans all five columns and six rows but reports ViewReelsSize, which is
            // 5 by 3.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 6), ViewReelsSize,
                                                        new WinLinesMapping(1, 60), detector));
        }

        public override TelmeRia.Core.Lines.ILineModel CreateLineModel(Monosyne.Scene.V3.ContainerNode scene,
                                                                          IResourceFactory resourceFactory)
        {
            // The same provider is also stored in _lineModelProvider. MultiLineModels keeps one
            // model per engine, and index 0 goes to callers that expect a single line model.
            MultiLineProvider multiLineProvider = CreateMultiLineProvider();
            _lineModelProvider = multiLineProvider;
            MultiLineModels = multiLineProvider.CreateMultiline(scene, resourceFactory, ResourceConvention);
            return MultiLineModels[0];
        }
    }
}
