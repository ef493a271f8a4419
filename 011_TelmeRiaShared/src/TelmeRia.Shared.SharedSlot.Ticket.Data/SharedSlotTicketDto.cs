/*
 * Response body of the ticket request, holding the issued ticket id.
 */
namespace TelmeRia.Shared.SharedSlot.Ticket.Data
{
    public class SharedSlotTicketDto
    {
        public string TicketId { get; set; }
    }
}
