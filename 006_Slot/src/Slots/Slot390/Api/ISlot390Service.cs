/*
 * Service-level counterpart of ISlot390MaasApi, returning the same response types for start, spin,
 * mini-game selection, free spin and re-spin.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot390.Api
{
    public interface ISlot390Service
    {
        Task<Slot390MaasStartGameResponse> StartGameAsync();
        /// <summary>
        /// The bet is a long amount, unlike the API's string bet token.
        /// </summary>
        Task<Slot390MaasSpinResponse> SpinAsync(long spinBet, string requestGuid);

        /// <summary>
        /// The choice stays a string as in the API call, with the request guid first.
        /// </summary>
        Task<Slot390MaasMiniGameResponse> SelectMiniGameAsync(string requestGuid, string choice);
        Task<Slot390MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
        Task<Slot390MaasReSpinResponse> ReSpinAsync(string requestGuid);
    }
}
