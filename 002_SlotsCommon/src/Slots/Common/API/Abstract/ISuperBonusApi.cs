/*
 * Async contract for a super bonus: read its status and wheel info, spin a wheel chosen by a type
 * string, and send acknowledgements.
 */
using Slots.Common.API.Model.Bonus;
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract {
  public interface ISuperBonusApi {
    /// <summary>
    /// Get super bonus status
    /// </summary>
    Task<SuperBonusStatusDto> GetSuperBonusStatusAsync();
    Task<SuperBonusInfoResponse> GetSuperBonusInfoAsync(string wheelType);
    Task<SuperBonusSpinResult> SpinSuperBonusAsync(string wheelType);
    /// <summary>
    /// These three calls return no data, so callers see only completion or a faulted task.
    /// </summary>
    Task ConfirmRollSuperBonusAsync();
    Task AcknowledgeDiceExpirationAsync();
    Task OnBoardSuperBonusUserAsync();
  }
}
