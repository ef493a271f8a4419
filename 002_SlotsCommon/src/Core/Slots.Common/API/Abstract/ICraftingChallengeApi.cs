/*
 * Declares two asynchronous crafting challenge calls, one reading the existing state and one
 * creating it, both yielding the same response type.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Crafting;

namespace Slots.Common.API.Abstract
{
    public interface ICraftingChallengeApi
    {
        /// <summary>
        /// Get users ctf challenge state
        /// </summary>
        Task<CraftingChallengeResponse> GetCraftingChallengeStateAsync();
        
        Task<CraftingChallengeResponse> CreateCraftingChallengeStateAsync();
    }
}
