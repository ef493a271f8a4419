using Slots.Common.API.Model.TreasureHunt;
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract {
  public interface ITreasureHuntApi {
    /// <summary>
    /// Initialize game
    /// </summary>
    Task<GameInfoResponse> GetGameInfoAsync(long gameId);

    /// <summary>
    /// Move character
    /// </summary>
    Task<GameMoveResponse> GameMoveAsync(long gameId);
  }
}
