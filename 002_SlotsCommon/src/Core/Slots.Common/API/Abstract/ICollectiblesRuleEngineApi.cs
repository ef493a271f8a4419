using System.Threading.Tasks;
using Slots.Common.API.Model.CollectiblesRuleEngine;

namespace Slots.Common.API.Abstract
{
    public interface ICollectiblesRuleEngineApi
    {
        /// <summary>
        /// Fetch configurations for player card powering up
        /// </summary>
        Task<PowerChaseConfigResponse> GetPowerChaseConfigAsync();

        Task<PowerChaseStateResponse> GetPowerChaseStateAsync();

        Task<PowerChaseState> UpgradePowerChaseCardAsync(int cardId);
    }
}
