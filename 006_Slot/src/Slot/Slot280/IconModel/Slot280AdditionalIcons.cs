/*
 * Carries a list of icon ids with a file name and an animation flag; all three are getter-only and
 * set once, and the list is stored as passed.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot280.IconModel
{
	internal class Slot280AdditionalIcons
	{
		public IList<int> IconIds { get; }
		public string FileName { get; }
		public bool IsAnimated { get; }

		public Slot280AdditionalIcons(IList<int> iconIds, string fileName, bool isAnimated)
		{
			IconIds = iconIds;
			FileName = fileName;
			IsAnimated = isAnimated;
		}
	}
}
