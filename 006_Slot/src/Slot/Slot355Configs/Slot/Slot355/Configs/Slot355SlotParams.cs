/*
 * Describes the reel layout of a slot whose grid is split into one single-cell reel engine per
 * cell, plus one animation engine that covers the whole grid. DefineSlotParams and DefineMapReels
 * both add the per-cell entries first and the full-grid entry last, so the entry at index i in
 * Params matches the entry at index i in ReelMappings. Grid size comes from the main config's
 * ParamsConfig. The line model, icon enumerator and reels config are built per engine through the
 * overrides below.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using Slots.Common.Utils;
using TelmeRia.Core;
using TelmeRia.Core.Lines;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.Slot.Slot355.Configs;
using Slots.Common.Machines.Resources;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using TelmeRia.Slot.Slot.Slot355.Features;


namespace TelmeRia.Slot.Slot.Slot355
{
    internal class Slot355SlotParams : MultiEngineSlotParams
    {
        /// <summary>
        /// Extra height added to the symbol size of the animation engine only. It is in the same
        /// units as the symbol size passed to CreateReelsConfig.
        /// </summary>
        protected const float DistanceBetweenIcons = 0.25f;
        private readonly Slot355MainConfig _config;

        /// <summary>
        /// The view is the full grid, ReelCount wide and LineCount tall. Every mapping places its
        /// rectangle inside this size.
        /// </summary>
        protected override Size ViewReelsSize => new Size(_config.ParamsConfig.ReelCount, _config.ParamsConfig.LineCount);

        public Slot355SlotParams(Slot355MainConfig config) : base(-1, -1)
        {
            _config = config;
            UseGlobalProviderFactory = true;
            FooterType = FooterType.SmallLs10Bet;
            ReelCount = _config.ParamsConfig.ReelCount;
            LineCount = _config.ParamsConfig.LineCount;
            ScatterIcons = new List<IconDescr>
            {
                new IconDescr(1),
                new IconDescr(16),
                new IconDescr(17),
            };
            WildIcons = new List<IconDescr>
            {
                new IconDescr(2)
            };
        }
        

        /// <summary>
        /// Adds ReelCount * LineCount engines of one reel and one line each, then the full-grid
        /// animation engine. With 5 reels and 3 lines that gives 15 cell engines at indexes 0 to 14
        /// and the animation engine at index 15.
        /// </summary>
        protected override void DefineSlotParams()
        {
            int singleEngineCount = _config.ParamsConfig.ReelCount * _config.ParamsConfig.LineCount;
            Enumerable.Range(0, singleEngineCount)
                .ForEach(i =>
                {
                    Params.Add(CreateSingleEngine());
                });
            Params.Add(CreateAnimationEngine());
        }

        private IGraphicsSlotParams CreateAnimationEngine()
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = _config.ParamsConfig.ReelCount,
                LineCount = _config.ParamsConfig.LineCount,
                BonusIcons = new List<IconDescr>(),
                ScatterIcons = new List<IconDescr>
                {
                    new IconDescr(1),
                    new IconDescr(16),
                    new IconDescr(17),
                },
                WildIcons = new List<IconDescr>
                {
                    new IconDescr(2)
                },
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        /// <summary>
        /// Each cell engine is a one-by-one slot with the same scatter and wild icon ids as the
        /// whole machine, and an empty bonus list.
        /// </summary>
        protected DefaultGraphicsSlotParams CreateSingleEngine()
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = 1,
                LineCount = 1,
                BonusIcons = new List<IconDescr>(),
                ScatterIcons = new List<IconDescr>
                {
                    new IconDescr(1),
                    new IconDescr(16),
                    new IconDescr(17),
                },
                WildIcons = new List<IconDescr>
                {
                    new IconDescr(2)
                },
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new MultiEngineResourceNameConvention();
        }

        /// <summary>
        /// Builds the mappings in the same order as DefineSlotParams, so each engine lines up with
        /// its rectangle. A single AlwaysActiveEngineDetector instance is shared by every mapping.
        /// </summary>
        protected override void DefineMapReels()
        {
            IActivityEngineDetector detector = new AlwaysActiveEngineDetector();
           
            int singleEngineCount = _config.ParamsConfig.ReelCount * _config.ParamsConfig.LineCount;
            Enumerable.Range(0, singleEngineCount)
                .ForEach(index =>
                {
                    ReelMappings.Add(CreateSingleEngineMapping(index, detector));
                });
            
            ReelMappings.Add(CreateAnimEngine(detector));
        }

        private MultiEngineReelMapping CreateSingleEngineMapping(int index, IActivityEngineDetector detector)
        {
            int reelIndex = index % _config.ParamsConfig.ReelCount;
            int lineIndex = index / _config.ParamsConfig.ReelCount;
            return new MultiEngineReelMapping(new Rectangle(reelIndex, lineIndex, 1, 1), ViewReelsSize, 
                WinLinesMapping.Wrong, detector);
        }
        
        private MultiEngineReelMapping CreateAnimEngine(IActivityEngineDetector detector)
        {
            return new MultiEngineReelMapping(new Rectangle(0, 0, 
                _config.ParamsConfig.ReelCount, _config.ParamsConfig.LineCount), 
                ViewReelsSize, WinLinesMapping.Wrong, detector);
        }

        /// <summary>
        /// Stores the provider in _lineModelProvider and builds a line model for every engine. It
        /// returns the model of engine 0, which is the first cell engine, while the full list stays
        /// in MultiLineModels.
        /// </summary>
        public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
        {
            var lineProvider = CreateMultiLineProvider();
            _lineModelProvider = lineProvider;
            MultiLineModels = lineProvider.CreateMultiline(scene, resourceFactory, ResourceConvention);
            return MultiLineModels[0];
        }

        protected override MultiLineProvider CreateMultiLineProvider()
        {
            return new Slot355MultiLineProvider(Params);
        }

        protected override DefaultReelsConfig CreateReelsConfig(int engineIndex, ContainerNode iconHolder, Vector2D symbolSize,
            IGraphicsSlotParams currentParams)
        {
            // Only the engine whose index equals the configured AnimEngineIndex gets taller
            // symbols. A height of 1.0 becomes 1.25, and the width is unchanged.
            if (engineIndex == _config.ParamsConfig.AnimEngineIndex)
            {
                symbolSize = new Vector2D(symbolSize.X, symbolSize.Y  + DistanceBetweenIcons);
            }
            return base.CreateReelsConfig(engineIndex, iconHolder, symbolSize, currentParams);
        }

        /// <summary>
        /// engineIndex is ignored, so every engine gets the same enumerator type, sized by the
        /// column and row counts passed in.
        /// </summary>
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            return new Slot355IconEnumerator(slotColumns, slotRows);
        }
    }
}
