using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Slot.Slot361.Footer;

namespace TelmeRia.Slot.Slot.Slot383.FooterEventSender
{
	public class Slot383FooterEventSenderComponent : Slot361FooterEventSenderComponent // the win is paid by its footer worker (Slot366UpdateFooterWorker)
	{
		public Slot383FooterEventSenderComponent()
		{
		}
	}
}
