/*
 * Carries the engine index and the icon ids that a sticky renderer keeps drawn, storing the id
 * list reference as given.
 */
using System.Collections.Generic;


namespace TelmeRia.Slot.Slot.Slot280.Slots.AllMine.StickyIcons
{
	class Slot280AMStickyIconRendererDto
	{
		public int EngineIndex { get; }
		public IList<int> StickyIconsIds { get; }

		public Slot280AMStickyIconRendererDto(
			int engineIndex,
			IList<int> stickyIconsIds)
		{
			EngineIndex = engineIndex;
			StickyIconsIds = stickyIconsIds;
		}
	}
}
