/*
 * Declares lucky-item calls keyed by a string id; switching and reading cards both return the
 * configuration, while claiming returns no data.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Collectibles;

namespace Slots.Common.API.Abstract
{
    public interface ICollectiblesLuckyItemApi
    {
        Task<LuckyItemConfigResponse> PostSwitchAsync(string id);

        Task PostClaimAsync(string id);
        
        Task<LuckyItemConfigResponse> GetCardsAsync(string id);
    }
}
