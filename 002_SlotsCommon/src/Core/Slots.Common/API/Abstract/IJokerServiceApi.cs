/*
 * Declares calls reading joker chest info and claiming a chest reward for a set id and joker id.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.JokerService;

namespace Slots.Common.API.Abstract
{
    public interface IJokerServiceApi
    {
        Task<JokerServiceInfoResponse> GetJokerChestInfoAsync();

        Task<JokerServiceRewardResponse> PostJokerChestRewardAsync(int setId, string jokerId);
    }
}
