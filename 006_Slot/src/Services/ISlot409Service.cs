/*
 * Service-level counterpart of ISlot409MaasApi, with the same start, spin, free spin and re-spin
 * calls and the same response types.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot409.Services
{
    public interface ISlot409Service
    {
        Task<Slot409MaasStartGameResponse> StartGameAsync();
        /// <summary>
        /// Takes a long bet, whereas ISlot409MaasApi.SpinAsync takes a string bet token together
        /// with the request guid.
        /// </summary>
        Task<Slot409MaasSpinResponse> SpinAsync(long spinBet, string requestGuid);
        Task<Slot409MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
        Task<Slot409MaasReSpinResponse> ReSpinAsync(string requestGuid);
    }
}
