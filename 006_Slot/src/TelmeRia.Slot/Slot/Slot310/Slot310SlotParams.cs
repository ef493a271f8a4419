/*
 * Configures a slot with three reels and three rows that runs three engines on the same 3x3 view:
 * a base game and two free spin modes, gated by the conditions "IsHereBeMonstersFs" and
 * "IsSkullCrossbonesFs". DefineSlotParams adds one graphics parameter set per engine, and
 * DefineMapReels adds one reel mapping per engine, both in the order base, Here Be Monsters, Skull
 * and Crossbones. The condition provider is read only in DefineMapReels. The free spins config is
 * read only when the engine at index 1 creates its icon enumerator and CorrectionFunc draws
 * replacement icons.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot141.Engine;
using TelmeRia.Slot.Slot.Slot290.Icons;
using TelmeRia.Slot.Slot.Slot310.Configs;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Machines.Resources;
namespace TelmeRia.Slot.Slot.Slot310
{
	public class Slot310SlotParams : MultiEngineSlotParams
	{
		/// <summary>
		/// Supplies HereBeMonstersIconIds, the pool that CorrectionFunc draws from.
		/// </summary>
		private readonly Slot310FreeSpinsConfig _config;

		private readonly IConditionProvider _conditionProvider;

		/// <summary>
		/// Every mapping in DefineMapReels uses this size for both its source rectangle and its
		/// view, so all three engines cover the same 3x3 area.
		/// </summary>
		protected override Size ViewReelsSize => new Size(3, 3);

		public Slot310SlotParams(Slot310FreeSpinsConfig config, IConditionProvider conditionProvider)
			: base(-1, -1)
		{
			_config = config;
			_conditionProvider = conditionProvider;
			base.UseGlobalProviderFactory = true;
		}

		protected override void DefineSlotParams()
		{
			base.ReelCount = 3;
			base.LineCount = 3;
			base.SuperSymbols = new List<Symbol>();
			base.ScatterIcons = new List<IconDescr>();
			base.WildIcons = new List<IconDescr>();
			// These three adds follow the same order as the three ReelMappings adds, so positions
			// 0, 1 and 2 name the same mode in both lists.
			Params.Add(GetBaseGameGraphicsSlotParams());
			Params.Add(GetFSHereBeMonstersGraphicsSlotParams());
			Params.Add(GetFSScullsCrossbonesGraphicsSlotParams());
		}

		protected override void DefineMapReels()
		{
			// Each adapter wraps one free spin mode's condition, and the same instance feeds both
			// the combined detector and that mode's own mapping.
			ActivityConditionEngineAdapter activityConditionEngineAdapter = new ActivityConditionEngineAdapter(_conditionProvider.GetCondition<ICondition<SpinResponse, SpinResponse>>("IsHereBeMonstersFs"));
			ActivityConditionEngineAdapter activityConditionEngineAdapter2 = new ActivityConditionEngineAdapter(_conditionProvider.GetCondition<ICondition<SpinResponse, SpinResponse>>("IsSkullCrossbonesFs"));
			InActivityEngineDetector detector = new InActivityEngineDetector(activityConditionEngineAdapter, activityConditionEngineAdapter2);
			// The base mapping gets the detector built over both adapters, while each free spin
			// mapping below gets only its own adapter.
			ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, new WinLinesMapping(1, 50), detector));
			ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, new WinLinesMapping(1, 50), activityConditionEngineAdapter));
			ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, new WinLinesMapping(1, 50), activityConditionEngineAdapter2));
		}

		private IGraphicsSlotParams GetBaseGameGraphicsSlotParams()
		{
			return new SymbolIconsSlotParams
			{
				ResourceConvention = new MultiEngineResourceNameConvention(),
				SuperSymbols = new List<Symbol>(),
				ScatterIcons = new List<IconDescr>(),
				WildIcons = new List<IconDescr>(),
				ReelCount = 3,
				LineCount = 3
			};
		}

		private IGraphicsSlotParams GetFSHereBeMonstersGraphicsSlotParams()
		{
			return new SymbolIconsSlotParams
			{
				ResourceConvention = new MultiEngineResourceNameConvention(),
				SuperSymbols = new List<Symbol>(),
				ScatterIcons = new List<IconDescr>(),
				WildIcons = new List<IconDescr>(),
				ReelCount = 3,
				LineCount = 3
			};
		}

		private IGraphicsSlotParams GetFSScullsCrossbonesGraphicsSlotParams()
		{
			return new SymbolIconsSlotParams
			{
				ResourceConvention = new MultiEngineResourceNameConvention(),
				SuperSymbols = new List<Symbol>(),
				ScatterIcons = new List<IconDescr>(),
				WildIcons = new List<IconDescr>(),
				ReelCount = 3,
				LineCount = 3
			};
		}

		public override IResourceNameConvention CreateResourceConvention()
		{
			return new MultiEngineResourceNameConvention();
		}

		protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
		{
			if (engineIndex != 1)
			{
				return base.CreateIconEnumerator(engineIndex, slotColumns, slotRows);
			}
			// Only index 1, the second position in both lists, gets the Slot290 enumerator with
			// CorrectionFunc; every other index uses the base enumerator.
			return new Slot290SymbolEnumerator(slotColumns, slotRows, base.SuperSymbols, CorrectionFunc, null);
		}

		/// <summary>
		/// The index argument is ignored: each call draws a new position in HereBeMonstersIconIds,
		/// so two calls for the same index can return different icon ids.
		/// </summary>
		private int CorrectionFunc(int index)
		{
			int index2 = RandomUtils.Next(0, _config.HereBeMonstersIconIds.Count);
			return _config.HereBeMonstersIconIds[index2];
		}

		public override Core.Lines.ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
		{
			return null;
		}
	}
}
