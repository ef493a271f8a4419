/*
 * Describes the slot layout to the multi-engine base. It defines one engine with a 5-reel by
 * 3-line view, WinLinesMapping(1, 40), an always-active engine detector, and scatter descriptors
 * IconDescr(1,1) and IconDescr(31,1). It also sets the footer type and hides the footer in mini
 * games. Icon enumerators receive the chest component from the delegate.
 */
using System;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;
using TelmeRia.Slot.Slot.Slot179.Progressive;
using TelmeRia.Slot.SlotCommon.Slot179;

namespace TelmeRia.Slot.Slot.Slot179
{
	internal class Slot179SlotParams : MultiEngineSlotParams
	{
		readonly Slot179Config _slotConfig;

		protected override Size ViewReelsSize { get { return new Size(5, 3); } }
		readonly Func<Slot179ProgressiveChestComponent> _chestComponent;

		public Slot179SlotParams(Slot179Config slotConfig, Func<Slot179ProgressiveChestComponent> chestComponent)
			: base(-1, -1)
		{
			_slotConfig = slotConfig;
			_chestComponent = chestComponent;
			FooterType = FooterType.WithoutDropZones;
			ShowFooterInMiniGame = false;
		}

		protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
		{
			// The delegate is called each time an enumerator is created, not at construction. It
			// must therefore return a ready component by then.
			return new Slot179IconEnumerator(slotColumns, slotRows, _slotConfig, _chestComponent());
		}

		protected override void DefineSlotParams()
		{
			// GetSlotParams takes lines first, so this gives 3 lines by 5 reels, matching the 5x3
			// view size.
			Params.Add(GetSlotParams(3, 5));
		}

		DefaultGraphicsSlotParams GetSlotParams(int lineCount, int reelCount)
		{
			return new DefaultGraphicsSlotParams
			{
				LineCount = lineCount,
				ReelCount = reelCount,
				ScatterIcons = new System.Collections.Generic.List<IconDescr>
				{
					new IconDescr(1, 1),
					new IconDescr(31, 1)
				},
				ResourceConvention = new MultiEngineResourceNameConvention()
			};
		}

		protected override void DefineMapReels()
		{
			ReelMappings.Add(new MultiEngineReelMapping(
							 new Rectangle(0, 0, 5, 3),
							 ViewReelsSize,
							 new WinLinesMapping(1, 40),
							 new AlwaysActiveEngineDetector()));
		}
	}
}
