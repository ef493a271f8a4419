/*
 * Declares the asynchronous calls a pachinko feature uses: loading game settings with a replay
 * flag, dropping a ball, rewarding the user and querying the maximum prize for a play type.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Pachinko;
using Slots.Common.API.Model.VirtualCurrency;

namespace Slots.Common.API.Abstract
{
    public interface IPachinkoApi
    {
        Task<ConfigurationResponse> GetPachinkoGameSettingResponseAsync(bool isReplay);
        
        Task<DropBallResponse> GetDropBallResultAsync();
        
        Task<RewardResultResponse> RewardUserAsync();
        
        Task<MaxPrizeResponse> GetMaxPrizeAsync(string playType);
    }
}
