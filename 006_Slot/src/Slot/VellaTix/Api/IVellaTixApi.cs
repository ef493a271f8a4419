/*
 * Declares asynchronous calls for starting a game, spinning, and playing each free-spin, jackpot
 * wheel, free-spin wheel, multiplier and super bonus step, each identified by a request guid
 * string.
 */
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.VellaTix.Api
{
    public interface IVellaTixApi
    {
        Task<VellaTixStartGameResponse> GetStartGameAsync();
        /// <summary>
        /// Only the spin call also takes a bet token alongside the request guid.
        /// </summary>
        Task<VellaTixSpinResponse> SpinAsync(string betToken, string requestGuid);
        Task<VellaTixFreeSpinResponse> FreeSpinWildAsync(string requestGuid);
        Task<VellaTixFreeSpinResponse> FreeSpinSpinsAsync(string requestGuid);
        Task<VellaTixFreeSpinResponse> FreeSpinPrizeAsync(string requestGuid);
        Task<VellaTixPersonalJackpotPlayResponse> JackpotWheelPlayAsync(string requestGuid);
        Task<VellaTixFreeSpinWheelPlayResponse> FreeSpinWheelPlayAsync(string requestGuid);
        Task<VellaTixFreeSpinResponse> FreeSpinWinsAsync(string requestGuid);
        Task<VellaTixMultiplierBonusPlayResponse> MultiplierBonusPlayAsync(string requestGuid);
        Task<VellaTixSuperBonusPlayResponse> SuperBonusPlayAsync(string requestGuid);
    }
}
