/*
 * On entering a scatter state, opens the free-spin start popup only when the current response also
 * carries free spins.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot179
{
	internal class Slot179PopupEventSenderComponent : PopupEventSenderComponent
	{
		protected override void ScatterOnParamedEntered(SpinResponse current, SpinResponse previous)
		{
			if (current.IsScatter && current.FreeSpins.Count > 0)
			{
				OnStartFreeSpinPopup(current, previous);
			}
		}
	}
}
