/*
 * Describes a reel layout served by four engines: one full-grid engine with 50 win lines, and
 * three single-row engines covering rows 0, 1 and 2. Graphics params and reel mappings are added
 * in matching order, so index 0 is the full grid and indexes 1 to 3 are the rows. Engine 0 also
 * gets a symbol enumerator that handles the super symbols and fills in random regular icons
 * through CorrectionFunc.
 */
using Monosyne;
using Monosyne.Ext.Utils;
namespace TelmeRia.Slot.Slot.Slot253
{
	using System.Collections.Generic;
	using System.Linq;
	using MultiEngine;
	using MultiEngine.ActivityDetectors;
	using ReelsEngine;
	using SlotCommon;
	using static MultiEngine.WinLinesMapping;

	internal class Slot253SlotParams : MultiEngineWithAnimEngineSlotParams
	{
		private readonly IActivityEngineDetector _detector;
		private readonly Slot253Config _config;

		protected override float DistanceBetweenIcons {get { return 0; }}

		/// <summary>
		/// The visible area is the whole ReelCount by LineCount grid, and the full-grid mapping
		/// reuses it as its view size.
		/// </summary>
		protected override Size ViewReelsSize {get { return new Size(ReelCount, LineCount); }}

		public Slot253SlotParams(IActivityEngineDetector respinDetector, Slot253Config config) : base(-1, 5, 3)
		{
			_detector = respinDetector;
			_config = config;

			FooterType = FooterType.Lines;
			IsCustomFreeSpinsCounter = true;

			SuperSymbols = CreateSuperSymbols();
		}

		public override IResourceNameConvention CreateResourceConvention()
		{
			return new SeparatedResourceNameConvention();
		}

		protected override void DefineSlotParams()
		{
			// This order must match DefineMapReels: the three-row entry pairs with the full-grid
			// mapping, and each one-row entry pairs with one row mapping.
			Params.Add(GetDefaultGraphicsSlotParam(3));
			Params.Add(GetDefaultGraphicsSlotParam(1));
			Params.Add(GetDefaultGraphicsSlotParam(1));
			Params.Add(GetDefaultGraphicsSlotParam(1));
		}

		protected override void DefineMapReels()
		{
			// Engine 0 wraps the respin detector in an InActivityEngineDetector, while the row
			// engines use that detector directly.
			var engine0 = new Slot141.Engine.InActivityEngineDetector(_detector);

			ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, ReelCount, LineCount), ViewReelsSize, new WinLinesMapping(1, 50), engine0));
			var size = new Size(ReelCount, 1);
			// Row engines have no win lines (Wrong), and their rectangles sit at y 0, 1 and 2, one
			// row high each.
			ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, ReelCount, 1), size, Wrong, _detector));
			ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, ReelCount, 1), size, Wrong, _detector));
			ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, ReelCount, 1), size, Wrong, _detector));
		}

		private DefaultGraphicsSlotParams GetDefaultGraphicsSlotParam(int rowsCount)
		{
			return new DefaultGraphicsSlotParams
			       {
				       LineCount = rowsCount,
				       ReelCount = ReelCount,
				       BonusIcons = new List<IconDescr>(),
				       WildIcons = new List<IconDescr> {new IconDescr(2, 1)},
				       ScatterIcons = new List<IconDescr> {new IconDescr(1, 1)},
				       SuperSymbols = rowsCount > 1 ? CreateSuperSymbols() : new List<Symbol>(),
				       ResourceConvention = new MultiEngineResourceNameConvention()
			       };
		}

		private List<Symbol> CreateSuperSymbols()
		{
			return new List<Symbol> {new Symbol(2, 3, 1), new Symbol(3, 2, 1)};
		}

		protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
		{
			switch (engineIndex)
			{
			case 0:
				// Only engine 0 uses the super-symbol enumerator with CorrectionFunc; every other
				// index falls back to the base enumerator.
				IIconEnumerator enumerator = new SymbolEnumerator(slotColumns, slotRows, SuperSymbols, CorrectionFunc);
				return enumerator;
			default:
				return base.CreateIconEnumerator(engineIndex, slotColumns, slotRows);
			}
		}

		private int CorrectionFunc(int index)
		{
			// The index argument is ignored, and a random entry of RegularIconIds is returned.
			var random = RandomUtils.Next(0, _config.RegularIconIds.Count);
			return _config.RegularIconIds[random];
		}
	}
}
