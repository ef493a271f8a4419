/*
 * Async contract to read multipliers, play a minigame by id, and cancel a purchase by source
 * transaction ticket; both ids are doubles.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.MgapV2;

namespace Slots.Common.API
{
    public interface IMgapV2Api
    {
        Task<GetMultipliersResponse> GetMultipliersAsync();
        Task<MgapPlayResponse> PlayAsync(double miniGameId);
        Task CancelPurchase(double sourceTransactionTicket);
    }
}
