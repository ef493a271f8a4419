/*
 * Async contract that reads super win eligibility settings and the result of a mini-game pick,
 * identified by game id and item name.
 */
using Slots.Common.API.Model.SuperWin.DTO;
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract {
  public interface ISuperWinApi {
    Task<SuperWinEligibilitySettingsDto> GetEligibilitySettingsAsync();
    Task<SuperWinMiniGamePickResponse> GetMiniGamePickResultAsync(string superWinGameId, string pickItemName);
  }
}
