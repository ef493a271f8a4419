/*
 * Holds an icon id and icon model pair, used to avoid processing the same landed icon twice.
 */
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot280.Landing
{
	internal class Slot280ProcessedIcon
	{
		public int IconId { get; }
		public IIconModel IconModel { get; }

		public Slot280ProcessedIcon(int iconId, IIconModel iconModel)
		{
			IconId = iconId;
			IconModel = iconModel;
		}
	}
}
