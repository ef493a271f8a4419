using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot383.FooterEventSender
{
	public class Slot383FooterEventSenderComponent : FooterEventSenderComponent // tells each win: its footer worker (Slot366UpdateFooterWorker) pays none of the spin that wins free spins, and adds no more than the server balance (GameSession.AddToCoinsFromSlot)
	{
		public Slot383FooterEventSenderComponent()
		{
		}
	}
}
