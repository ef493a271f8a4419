/*
 * Super bonus wheel calls. Info and spin requests are keyed by a wheel type string; the confirm,
 * dice expiration acknowledgement, onboarding and status calls take no arguments.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Bonus;

namespace Slots.Common.Lobby
{
    public interface ISuperBonusService
    {
        Task<SuperBonusWheelConfigurationDto> GetSuperBonusInfoAsync(string wheelType);
        Task<SuperBonusSpinResultDto> SpinSuperBonusAsync(string wheelType);
        Task ConfirmRollSuperBonusAsync();
        Task AcknowledgeDiceExpirationAsync();
        Task OnBoardSuperBonusUserAsync();
        Task<SuperBonusStatusDto> GetSuperBonusStatusAsync();
    }
}
