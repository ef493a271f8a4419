/*
 * Declares asynchronous coin dozer calls: one loads all configuration, while dropping chips at
 * given positions and activating bumpers both return the drop-chip response type.
 */
using System.Threading.Tasks;
using Monosyne.Content.API;
using Slots.Common.API.Model.CoinDozer;

namespace Slots.Common.API.Abstract
{
    public interface ICoinDozerApi
    {
        Task<CoinDozerConfigResponse> GetAllConfigsAsync();
        
        Task<CoinDozerDropChipResponse> PostDropChipsAsync(string[] dropChipPositions);
        
        Task<CoinDozerDropChipResponse> PostActiveBumpersAsync();
    }
}
