/*
 * Async contract for game room info, its game list, closing a promo and posting an action given as
 * a string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.API.GameRoom {
  public interface IGameRoomApi {
    Task<GameRoomInfoResponse> GetInfoAsync();
    Task<IEnumerable<GameResponse>> GetGamesAsync();
    Task<GameRoomPromoCloseResponse> PostClosePromoAsync();
    Task PostGameRoomAction(string value);
  }
}
