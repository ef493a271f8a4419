/*
 * Start popup for this slot, created with the "start" id. It is enabled only while the spin
 * response reports an active tutorial.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot159.Popups
{
	class Slot159StartSlotPopupComponent : StartSlotPopupComponent
	{
		public Slot159StartSlotPopupComponent() : base("start")
		{
		}

		protected override bool IsEnable(SpinResponse current) => current.IsTutorialActive;
	}
}
