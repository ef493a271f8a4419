/*
 * Async contract to create a jackpot minigame from a token, and to play one by its long id and a
 * version string.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Jackpot;

namespace Slots.Common.API
{
    public interface IJackpotMinigameApi
    {
        Task<JackpotCreateMinigameResponse> CreateMinigame(string token);
        Task<JackpotPlayMinigameResponse> PlayMinigame(long minigameId, string version);
    }
}
