/*
 * Describes the slot to the multi-engine framework as one single-cell reel engine per grid cell
 * plus one extra engine spanning the whole grid. DefineSlotParams and DefineMapReels add entries
 * in the same order, so engine i in Params pairs with mapping i in ReelMappings: cells in
 * row-major order first, then the full-grid engine at index ReelCount*LineCount. Every engine
 * carries the same scatter ids 14 to 29 and wild id 1, and line models come from the Slot355
 * multi-line provider.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot361.Configs;
using TelmeRia.Slot.Slot.Slot361.Nudge;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;
using Slots.Common.Utils;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;

namespace TelmeRia.Slot.Slot.Slot361
{
    internal class Slot361SlotParams : MultiEngineSlotParams
    {
        private readonly Slot361MainConfig _config;

        public Slot361SlotParams(Slot361MainConfig config) : base(-1, -1)
        {
            _config = config;
            UseGlobalProviderFactory = true;
            FooterType = FooterType.simpleWinFooter;
            ReelCount = _config.ParamsConfig.ReelCount;
            LineCount = _config.ParamsConfig.LineCount;
            // Sixteen scatter ids, 14 through 29, each built with a second argument of 1; the same
            // set is repeated in both engine factories below, so a change here must be made in all
            // three lists.
            ScatterIcons = new List<IconDescr>()
            {
                new IconDescr(14,1),
                new IconDescr(15,1),
                new IconDescr(16,1),
                new IconDescr(17,1),
                new IconDescr(18,1),
                new IconDescr(19,1),
                new IconDescr(20,1),
                new IconDescr(21,1),
                new IconDescr(22,1),
                new IconDescr(23,1),
                new IconDescr(24,1),
                new IconDescr(25,1),
                new IconDescr(26,1),
                new IconDescr(27,1),
                new IconDescr(28,1),
                new IconDescr(29,1),
            };
            WildIcons = new List<IconDescr>()
            {
                new IconDescr(1,1)
            };
        }

        protected override void DefineSlotParams()
        {
            // One engine per cell: with 5 reels and 3 lines this adds 15 single engines at indices
            // 0 to 14, then the animation engine at index 15.
            var engines = _config.ParamsConfig.ReelCount * _config.ParamsConfig.LineCount;
            Enumerable.Range(0, engines).ForEach(i =>
            {
                // Each call returns a new params object with its own lists, so no engine shares
                // its icon lists with another.
                Params.Add(CreateSingleEngine());
            });
            Params.Add(CreateAnimationEngine());
        }

        /// <summary>
        /// The animation engine keeps the full ReelCount by LineCount size, unlike the 1x1 cell
        /// engines, and its mapping in CreateAnimEngine covers the whole view.
        /// </summary>
        private IGraphicsSlotParams CreateAnimationEngine() => new DefaultGraphicsSlotParams()
        {
            ReelCount = _config.ParamsConfig.ReelCount,
            LineCount = _config.ParamsConfig.LineCount,
            BonusIcons = new List<IconDescr>(),
            ScatterIcons = new List<IconDescr>()
            {
                new IconDescr(14,1),
                new IconDescr(15,1),
                new IconDescr(16,1),
                new IconDescr(17,1),
                new IconDescr(18,1),
                new IconDescr(19,1),
                new IconDescr(20,1),
                new IconDescr(21,1),
                new IconDescr(22,1),
                new IconDescr(23,1),
                new IconDescr(24,1),
                new IconDescr(25,1),
                new IconDescr(26,1),
                new IconDescr(27,1),
                new IconDescr(28,1),
                new IconDescr(29,1),
            },
            WildIcons = new List<IconDescr>()
            {
                new IconDescr(1,1)
            },
            ResourceConvention = new MultiEngineResourceNameConvention()
        };

        protected DefaultGraphicsSlotParams CreateSingleEngine() => new DefaultGraphicsSlotParams()
        {
            ReelCount = 1,
            LineCount = 1,
            BonusIcons = new List<IconDescr>(),
            ScatterIcons = new List<IconDescr>()
            {
                new IconDescr(14,1),
                new IconDescr(15,1),
                new IconDescr(16,1),
                new IconDescr(17,1),
                new IconDescr(18,1),
                new IconDescr(19,1),
                new IconDescr(20,1),
                new IconDescr(21,1),
                new IconDescr(22,1),
                new IconDescr(23,1),
                new IconDescr(24,1),
                new IconDescr(25,1),
                new IconDescr(26,1),
                new IconDescr(27,1),
                new IconDescr(28,1),
                new IconDescr(29,1),
            },
            WildIcons = new List<IconDescr>()
            {
                new IconDescr(1,1)
            },
            ResourceConvention = new MultiEngineResourceNameConvention()
        };

        public override IResourceNameConvention CreateResourceConvention() => new MultiEngineResourceNameConvention();

        /// <summary>
        /// Every mapping below is placed within this view size, width ReelCount by height
        /// LineCount.
        /// </summary>
        protected override Size ViewReelsSize => new Size(_config.ParamsConfig.ReelCount, _config.ParamsConfig.LineCount);

        protected override void DefineMapReels()
        {
            // One detector instance is shared by all mappings, including the full-grid one.
            var detector = new AlwaysActiveEngineDetector();
            var engineSize = _config.ParamsConfig.ReelCount * _config.ParamsConfig.LineCount;
            
            // Must mirror the loop in DefineSlotParams: a mapping added out of step would pair a
            // cell with the wrong engine.
            Enumerable.Range(0, engineSize).ForEach(index =>
            {
                ReelMappings.Add(CreateSingleEngineMapping(index, detector));
            });
            ReelMappings.Add(CreateAnimEngine(detector));
        }

        private MultiEngineReelMapping CreateSingleEngineMapping(int index, IActivityEngineDetector detector)
        {
            // Row-major split: with 5 reels, index 7 gives col 7 % 5 = 2 and row 7 / 5 = 1, the
            // cell at (2, 1).
            var col = index % _config.ParamsConfig.ReelCount;
            var row = index / _config.ParamsConfig.ReelCount;
            
            return new MultiEngineReelMapping(
                new Rectangle(col, row, 1, 1),
                ViewReelsSize,
                WinLinesMapping.Wrong,
                detector);
        }

        private MultiEngineReelMapping CreateAnimEngine(IActivityEngineDetector detector) => new MultiEngineReelMapping(
            new Rectangle(0, 0, _config.ParamsConfig.ReelCount, _config.ParamsConfig.LineCount),
            ViewReelsSize,
            WinLinesMapping.Wrong,
            detector);

        public override Core.Lines.ILineModel CreateLineModel(Monosyne.Scene.V3.ContainerNode scene,
            Slots.Common.Machines.Resources.IResourceFactory resourceFactory)
        {
            // The provider is kept in _lineModelProvider and every created model in
            // MultiLineModels, while only element 0 is returned; an empty result would throw on
            // that index.
            var provider = CreateMultiLineProvider();
            _lineModelProvider = provider;
            MultiLineModels = provider.CreateMultiline(scene, resourceFactory, ResourceConvention);
            return MultiLineModels[0];
        }

        protected override TelmeRia.Slot.Common.LineModel.MultiLineProvider CreateMultiLineProvider()
        {
            // Line models are built by the Slot355 provider from this slot's Params list.
            return new Slot355.Slot355MultiLineProvider(Params);
        }
        
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            // engineIndex is ignored, so every engine gets the same kind of enumerator, sized only
            // by the columns and rows passed in.
            return new Slot361IconEnumerator(slotColumns, slotRows);
        }
    }
}
