/*
 * Ticket id wrapper. Empty is a shared sentinel, recognised by reference.
 */
namespace TelmeRia.Shared.SharedSlot.Ticket.Data
{
	public class SharedSlotTicketModel
	{
		public string Ticket { get; }
		
		public SharedSlotTicketModel(string ticket) 
		{
			Ticket = ticket;
		}
		
		/// <summary>
		/// The session service tests validity by reference against this instance. A model built by
		/// its own constructor is never equal to it, whatever string it holds.
		/// </summary>
		public static SharedSlotTicketModel Empty = new SharedSlotTicketModel("");
	}
}
