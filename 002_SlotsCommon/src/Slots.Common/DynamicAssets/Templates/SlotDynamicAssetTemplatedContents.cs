/*
 * Content id constants for slot dynamic assets. Because of nameof, each string equals its
 * constant's name, so renaming a constant also changes its value.
 */
namespace Slots.Common.DynamicAssets.Templates
{
	public static class SlotDynamicAssetTemplatedContents
	{
		public const string EndFreeSpinsPopup = nameof(EndFreeSpinsPopup);
		public const string FreeSpinsStartPopup = nameof(FreeSpinsStartPopup);
		public const string InfoTooltip = nameof(InfoTooltip);
		public const string StartSlot = nameof(StartSlot);
	}
}
