/*
 * Contract that returns a string value for a given ApiRequest.Cheat.
 */
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.API.CheatValueProvider {
  public interface ICheatValueProvider {
    string GetCheatValue(ApiRequest.Cheat cheat);
  }
}
