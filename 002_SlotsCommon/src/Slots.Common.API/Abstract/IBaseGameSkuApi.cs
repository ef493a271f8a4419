/*
 * Async contract for base game SKU data: bet info for a setting id and base bet, and the user's
 * states, each with a cancellation token.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.BaseGameSku;

namespace Slots.Common.API.Abstract
{
    public interface IBaseGameSkuApi
    {
        Task<BaseGameSkuBetInfo> GetBaseBetAsync(int settingId, double baseBet, System.Threading.CancellationToken token);

        Task<BaseGameSku.BaseGameSkuUserStates> GetUserStateAsync(System.Threading.CancellationToken token);
    }
}
