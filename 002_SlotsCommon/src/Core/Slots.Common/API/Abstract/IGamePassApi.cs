/*
 * Declares one asynchronous call reading the game pass user state for a game id and version.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.GamePass;
using Monosyne.Content.API;

namespace Slots.Common.API.Abstract
{
    public interface IGamePassApi
    {
        Task<GamePassUserStateResponse> GetUserState(string gameId, string version);
    }
}
