/*
 * Splits a ReelCount × LineCount grid into one 1×1 engine per cell, plus one last engine that
 * covers the whole grid for animation. DefineSlotParams and DefineMapReels add entries in the same
 * order, so index i in Params and index i in ReelMappings describe the same engine. With 5 reels
 * and 3 lines, engines 0 to 14 are the cells and engine 15 is the full-grid engine. The line
 * provider and the reels config both look engines up by these indexes.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Lines;
using TelmeRia.Slot.Common.LineModel;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot379.Configs;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot379
{
	internal class Slot379SlotParams : MultiEngineSlotParams
	{
		/// <summary>
		/// Added to the symbol height of the engine chosen by AnimEngineIndex in CreateReelsConfig.
		/// </summary>
		protected const float DistanceBetweenIcons = 0.25f;

		private readonly Slot379MainConfig _config;

		/// <summary>
		/// Width is the reel count and height is the line count; every mapping gets this as the
		/// full view size.
		/// </summary>
		protected override Size ViewReelsSize => new Size(_config.ParamsConfig.ReelCount, _config.ParamsConfig.LineCount);

		public Slot379SlotParams(Slot379MainConfig config)
			: base(-1, -1)
		{
			_config = config;
			base.UseGlobalProviderFactory = true;
			base.FooterType = FooterType.Outside;
			base.ReelCount = _config.ParamsConfig.ReelCount;
			base.LineCount = _config.ParamsConfig.LineCount;
			base.ScatterIcons = new List<IconDescr>
			{
				new IconDescr(1, 1)
			};
			base.WildIcons = new List<IconDescr>
			{
				new IconDescr(2, 1)
			};
		}

		protected override void DefineSlotParams()
		{
			// One engine per cell, e.g. 5 × 3 = 15, then the full-grid engine goes last at index
			// cellCount.
			int cellCount = _config.ParamsConfig.ReelCount * _config.ParamsConfig.LineCount;
			Enumerable.Range(0, cellCount).ForEach(delegate(int index)
			{
				Params.Add(CreateSingleEngine());
			});
			Params.Add(CreateAnimationEngine());
		}

		protected DefaultGraphicsSlotParams CreateSingleEngine()
		{
			// Same icon sets as CreateAnimationEngine; only the 1×1 size differs. Unlike the
			// top-level ScatterIcons, the scatter list here also holds ids 16 and 17.
			return new DefaultGraphicsSlotParams
			{
				ReelCount = 1,
				LineCount = 1,
				BonusIcons = new List<IconDescr>(),
				ScatterIcons = new List<IconDescr>
				{
					new IconDescr(1, 1),
					new IconDescr(16, 1),
					new IconDescr(17, 1)
				},
				WildIcons = new List<IconDescr>
				{
					new IconDescr(2, 1)
				},
				ResourceConvention = new MultiEngineResourceNameConvention()
			};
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
					new IconDescr(1, 1),
					new IconDescr(16, 1),
					new IconDescr(17, 1)
				},
				WildIcons = new List<IconDescr>
				{
					new IconDescr(2, 1)
				},
				ResourceConvention = new MultiEngineResourceNameConvention()
			};
		}

		protected override void DefineMapReels()
		{
			AlwaysActiveEngineDetector detector = new AlwaysActiveEngineDetector();
			// Must use the same count and order as DefineSlotParams, or mappings would pair with
			// the wrong engines.
			int cellCount = _config.ParamsConfig.ReelCount * _config.ParamsConfig.LineCount;
			Enumerable.Range(0, cellCount).ForEach(delegate(int index)
			{
				ReelMappings.Add(CreateSingleEngineMapping(index, detector));
			});
			ReelMappings.Add(CreateAnimEngine(detector));
		}

		private MultiEngineReelMapping CreateSingleEngineMapping(int index, IActivityEngineDetector detector)
		{
			// Cells are numbered row by row: with ReelCount 5, index 7 gives x = 7 % 5 = 2 and y =
			// 7 / 5 = 1.
			int x = index % _config.ParamsConfig.ReelCount;
			int y = index / _config.ParamsConfig.ReelCount;
			return new MultiEngineReelMapping(new Rectangle(x, y, 1, 1), ViewReelsSize, WinLinesMapping.Wrong, detector);
		}

		private MultiEngineReelMapping CreateAnimEngine(IActivityEngineDetector detector)
		{
			// The whole grid from (0, 0), matching the full-size engine added last in
			// DefineSlotParams.
			return new MultiEngineReelMapping(new Rectangle(0, 0, _config.ParamsConfig.ReelCount, _config.ParamsConfig.LineCount), ViewReelsSize, WinLinesMapping.Wrong, detector);
		}

		public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
		{
			MultiLineProvider multiLineProvider = CreateMultiLineProvider();
			// The provider is kept in _lineModelProvider, and models are built for every engine,
			// but only engine 0's model is returned as the main one.
			_lineModelProvider = multiLineProvider;
			base.MultiLineModels = multiLineProvider.CreateMultiline(scene, resourceFactory, base.ResourceConvention);
			return base.MultiLineModels[0];
		}

		protected override MultiLineProvider CreateMultiLineProvider()
		{
			// Its engine count is Params.Count as filled by DefineSlotParams, which is cellCount +
			// 1.
			return new Slot379MultiLineProvider(Params);
		}

		protected override DefaultReelsConfig CreateReelsConfig(int engineIndex, ContainerNode iconHolder, Vector2D symbolSize, IGraphicsSlotParams currentParams)
		{
			// Only the engine whose index equals the config's AnimEngineIndex gets the taller
			// symbol; for that to be the full-grid engine, AnimEngineIndex has to equal cellCount.
			if (engineIndex == _config.ParamsConfig.AnimEngineIndex)
			{
				symbolSize = new Vector2D(symbolSize.X, symbolSize.Y + DistanceBetweenIcons);
			}
			return base.CreateReelsConfig(engineIndex, iconHolder, symbolSize, currentParams);
		}
	}
}
