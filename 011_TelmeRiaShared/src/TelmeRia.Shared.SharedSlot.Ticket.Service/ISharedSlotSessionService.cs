/*
 * Creates a ticket model for an int game id and extends the ticket asynchronously, and exposes the
 * ticket string and a validity flag.
 */
using TelmeRia.Shared.SharedSlot.Ticket.Data;
using System.Threading.Tasks;

namespace TelmeRia.Shared.SharedSlot.Ticket.Service
{
    public interface ISharedSlotSessionService
    {
        Task<SharedSlotTicketModel> CreateTicket(int gameId);

        Task ExtendTicket(int gameId);

        string Ticket { get; }

        bool IsValid { get; }
    }
}
