/*
 * Describes the game's reel layout to the multi-engine framework: one main engine with a ReelCount
 * by LineCount grid, and three row engines, each covering one row of that grid. DefineSlotParams
 * and DefineMapReels add their entries in the same order. Engine 0 is therefore the main grid and
 * engines 1 to 3 are the row engines, the indexes Slot326SwitcherConfig assigns to mode 1 and
 * Slot326ReSpinsConfig lists. The row engines use the given activity detector directly. The main
 * engine wraps that detector in an InActivityEngineDetector.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using TelmeRia.Core.Lines;
using TelmeRia.Shared;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot141.Engine;
using TelmeRia.Slot.Slot.Slot313.Config;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot326.Config
{
    internal class Slot326SlotParams : MultiEngineSlotParams
    {
        private readonly Slot313SlotConfig _slotConfig;
        private readonly IActivityEngineDetector _engineDetector;

        /// <summary>
        /// Used both as the main mapping's rectangle and as its view size, so the main engine spans
        /// the whole configured grid.
        /// </summary>
        protected override Size ViewReelsSize
        {
            get
            {
                return new Size(_slotConfig.ReelCount, _slotConfig.LineCount);
            }
        }

        public Slot326SlotParams(Slot313SlotConfig slotConfig, IActivityEngineDetector engineDetector) 
            :base(-1, -1)
        {
            _engineDetector = engineDetector;
            _slotConfig = slotConfig;
            UseGlobalProviderFactory = true;
        }

        /// <summary>
        /// The order matters: entry 0 is the full grid and entries 1 to 3 are the one-line engines
        /// that the reel mappings below pair with.
        /// </summary>
        protected override void DefineSlotParams()
        {
            Params.Add(GetGameParams(_slotConfig.ReelCount, _slotConfig.LineCount));
            Params.Add(GetGameParams(_slotConfig.ReelCount, 1));
            Params.Add(GetGameParams(_slotConfig.ReelCount, 1));
            Params.Add(GetGameParams(_slotConfig.ReelCount, 1));
        }

        protected override void DefineMapReels()
        {
            var inActivityDetector = new InActivityEngineDetector(new[]
            {
                _engineDetector
            });

            // Counts every path through the grid, with one row chosen per reel. With 3 lines and 5
            // reels that is 3^5 = 243.
            var winLinesCount = (int)System.Math.Pow(_slotConfig.LineCount, _slotConfig.ReelCount);
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize,
                new WinLinesMapping(1, winLinesCount), inActivityDetector));

            // The row rectangles use literal numbers rather than _slotConfig: 5 wide, 1 high, at
            // rows 0, 1 and 2. Each is presented as Size(1, 5) and has no win lines.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 1), new Size(1, 5),
                WinLinesMapping.Wrong, _engineDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 5, 1), new Size(1, 5),
                WinLinesMapping.Wrong, _engineDetector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 5, 1), new Size(1, 5),
                WinLinesMapping.Wrong, _engineDetector));
        }

        private DefaultGraphicsSlotParams GetGameParams(int reelCount, int lineCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = lineCount,
                BonusIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        [NotNull]
        public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
        {
            // _lineModelProvider comes from the base class. The single model is also published as
            // MultiLineModels, so readers of that list get this same instance.
            var lineModel = _lineModelProvider.Create(scene, resourceFactory, new DefaultResourceNameConvention());

            MultiLineModels = new ReadOnlyCollection<ILineModel>(new List<ILineModel>()
            {
                lineModel
            });
            
            return lineModel;
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new SeparatedResourceNameConvention();
        }
    }
}
