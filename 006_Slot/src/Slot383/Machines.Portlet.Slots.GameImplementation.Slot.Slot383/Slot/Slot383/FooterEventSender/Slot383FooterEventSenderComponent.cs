using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot383.FooterEventSender
{
	public class Slot383FooterEventSenderComponent : FooterEventSenderComponent
	{
		public Slot383FooterEventSenderComponent()
		{
		}
	}
}
