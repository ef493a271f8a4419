/*
 * Turns a bet token string into a reservation token string asynchronously.
 */
using System.Threading.Tasks;

namespace TelmeRia.Shared.SharedSlot.Balance.Service
{
    public interface ISharedSlotBalanceReservationService
    {
        Task<string> GetReservationToken(string betToken);
    }
}
