using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot383.FooterEventSender
{
	public class Slot383FooterEventSenderComponent : FooterEventSenderComponent
	{
		public Slot383FooterEventSenderComponent()
		{
		}

		// the win is paid by the footer worker (Slot366UpdateFooterWorker), as in the machines whose worker it is
		protected override void SendWinMessage(TelmeRia.Core.ReelNetAPI.SpinResponse current, TelmeRia.Core.ReelNetAPI.SpinResponse previous)
		{
		}
	}
}
