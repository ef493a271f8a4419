using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.BoostMode;

namespace Slots.Common.API
{
    public interface IBoostModeApi
    {
        /// <summary>
        /// Gets all available boost modes.
        /// </summary>
        /// <returns> Task. </returns>
        Task<IList<BoostStateResponseDto>> GetBoostStates();
        Task<BoostInfoResponseDto> GetBoostInfo();
        Task<BoostConfigResponseDto> GetBoostConfig();
    }
}
