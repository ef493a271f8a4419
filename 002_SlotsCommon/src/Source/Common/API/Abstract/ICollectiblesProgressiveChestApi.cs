/*
 * Async calls that fetch the progressive chest configuration or claim the chest, each returning
 * that configuration.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Collectibles;

namespace Slots.Common.API.Abstract
{
    public interface ICollectiblesProgressiveChestApi
    {
        Task<ProgressiveChestConfigResponse> GetAllConfigsAsync();
        Task<ProgressiveChestConfigResponse> PostClaimAsync();
    }
}
