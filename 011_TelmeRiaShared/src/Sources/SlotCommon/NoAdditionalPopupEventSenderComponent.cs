using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.SlotCommon
{
	/// <summary>
	/// Override event sender represents most of states of PopupEventSenderComponent
	/// If popup states shouldn`t be paused, this is used
	/// </summary>
	internal class NoAdditionalPopupEventSenderComponent : PopupEventSenderComponent
	{
		protected override void OnStartFreeSpinPopup(SpinResponse current, SpinResponse previous)
		{
			var quantity = CalculateFreeSpinsQuantity(current, previous);

			if (quantity < current.CurrentFreeSpins ||
				(quantity <= current.CurrentFreeSpins && previous != null && previous.CurrentFreeSpins > 0))
			{
				GameStateMachine.Resume(); 
				return;
			}
				
			base.OnStartFreeSpinPopup(current, previous);
		}
	}
}
