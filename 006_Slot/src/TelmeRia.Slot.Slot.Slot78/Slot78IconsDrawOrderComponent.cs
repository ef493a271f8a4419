/*
 * Sets the icon draw order for this slot. A composite comparer first applies the special-icon
 * comparison to the configured upper static icons, then falls back to grouping icon ids by batch.
 */
using TelmeRia.Slot.SlotCommon;
using ReelsEngine.ReelsSceneObjects;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot78
{
	internal class Slot78IconsDrawOrderComponent : DefaultIconsDrawOrderComponent
	{
		public Slot78IconsDrawOrderComponent(List<int> upperStaticIcons)
			: base(upperStaticIcons, null)
		{
		}

		protected override void CreateStaticIconsComparer()
		{
			// The first comparer checks membership in _upperStaticIcons. The second groups ids 1,
			// 2, 5, 6, 7, 8 in one batch and ids 9 to 14 in another.
			_gameEnvironment.IconRenderObject.IconDrawOrderComparer = new CompositeComparer<IconsInfo>(new CustomizeableIconComparer(delegate(IconsInfo i)
			{
				return _upperStaticIcons.Contains(i.Id);
			}, CustomizeableIconComparer.CompareSpecialIcons), new GroupedByBatchIconComparer(new int[2][]
			{
				new int[6] { 1, 2, 5, 6, 7, 8 },
				new int[6] { 9, 10, 11, 12, 13, 14 }
			}));
		}
	}
}
