/*
 * Sends a reservation for the given bet token through SharedSlotBalanceReservationApi and returns
 * the BetToken field of the reply.
 */
using System;
using TelmeRia.Shared.SharedSlot.Balance.Api;
using System.Threading.Tasks;

namespace TelmeRia.Shared.SharedSlot.Balance.Service
{
    public class SharedSlotBalanceReservationService : ISharedSlotBalanceReservationService
    {
        private readonly SharedSlotBalanceReservationApi _sharedSlotBalanceApi;

        public SharedSlotBalanceReservationService(SharedSlotBalanceReservationApi sharedSlotBalanceApi)
        {
            _sharedSlotBalanceApi = sharedSlotBalanceApi;
        }

        public async Task<string> GetReservationToken(string betToken)
        {
            var response = await _sharedSlotBalanceApi.GetReservationToken(betToken);
            // The returned token is the one in the server's reply, not the betToken passed in.
            return response.BetToken;
        }
    }
}
