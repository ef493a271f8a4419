/*
 * Slot params for long-icon games. They build a line model provider carrying ExpandedWilds and a
 * LongIconEnumerator sized by reel count, line count and LongIcons. They also build a reel config
 * shifted vertically by a whole number of symbols.
 */
using System.Collections.Generic;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Slot.Common.LineModel;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.SlotCommon
{
	public class LongIconsSlotParams : DefaultGraphicsSlotParams
	{
		public List<int> ExpandedWilds;
		public int OffSet { get; set; }

		public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
		{
			_lineModelProvider = new LongIconsLineModelProvider(ExpandedWilds);
			return _lineModelProvider.Create(scene, resourceFactory, ResourceConvention);
		}

		public override IIconEnumerator CreateIconEnumerator() => new LongIconEnumerator(ReelCount, LineCount, LongIcons);
		
		public override IReelsConfig CreateReelConfig(ContainerNode so)
		{
			var reelConfig = base.CreateReelConfig(so) as DefaultReelsConfig;
			// Moves the reels up by OffSet symbol heights; a symbol height of 200 with OffSet 2
			// gives (0, -400). The base must return a DefaultReelsConfig, otherwise the cast
			// yields null and this line throws.
			reelConfig!.Offset = new Vector2D(0, -reelConfig.SymbolSize.Y * OffSet);
			return reelConfig;
		}
	}
}
