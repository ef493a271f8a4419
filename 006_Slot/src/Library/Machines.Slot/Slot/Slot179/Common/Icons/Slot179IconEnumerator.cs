/*
 * Wraps the default icon enumeration so the reels can show the current denomination. Every icon id
 * comes from the base enumerator, and only the configured fake denomination icon is replaced with
 * the icon the chest component reports.
 */
using ReelsEngine;
using TelmeRia.Slot.Slot.Slot179.Progressive;
using TelmeRia.Slot.SlotCommon.Slot179;

namespace TelmeRia.Slot.Slot.Slot179
{
	internal class Slot179IconEnumerator : DefaultIconEnumerator
	{
		private readonly Slot179Config _slotConfig;
		private readonly Slot179ProgressiveChestComponent _chestComponent;

		public Slot179IconEnumerator(
			int reelCount,
			int lineCount,
			Slot179Config slotConfig,
			Slot179ProgressiveChestComponent chestComponent
		) : base(reelCount, lineCount)
		{
			_slotConfig = slotConfig;
			_chestComponent = chestComponent;
		}

		public override int GetNext(int reelIndex, uint enumerationIndex)
		{
			int iconId = base.GetNext(reelIndex, enumerationIndex);
			if (iconId != _slotConfig.Progressive.FakeReelsDenominationIconId)
			{
				return iconId;
			}


			// Asked on each placeholder hit, so the icon shown follows the chest component's state
			// at enumeration time.
			return _chestComponent.GetCurrentDenominationIcon();

		}
	}
}
