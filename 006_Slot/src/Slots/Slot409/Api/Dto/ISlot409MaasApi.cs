/*
 * Remote Slot409 calls: start game, spin, free spin and re-spin. Each is async and returns its own
 * response type.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot409.Api.Dto
{
    public interface ISlot409MaasApi
    {
        Task<Slot409MaasStartGameResponse> StartGameAsync();

        /// <summary>
        /// Spin takes a string bet token, whereas ISlot409Service.SpinAsync takes a long bet.
        /// </summary>
        Task<Slot409MaasSpinResponse> SpinAsync(string betToken, string requestGuid);

        Task<Slot409MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
    
        Task<Slot409MaasReSpinResponse> ReSpinAsync(string requestGuid);
    }
}
