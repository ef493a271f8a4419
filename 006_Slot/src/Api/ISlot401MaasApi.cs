/*
 * Declares the asynchronous remote calls for Slot401: start game, spin, free spin and re-spin.
 * Each call returns its own response type.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot401.Api
{
    public interface ISlot401MaasApi
    {
        Task<Slot401MaasStartGameResponse> StartGameAsync();
        /// <summary>
        /// Spin takes a string bet token, whereas ISlot401Service.SpinAsync takes a long bet. A
        /// request guid goes with spin, free spin and re-spin, while start takes no arguments.
        /// </summary>
        Task<Slot401MaasSpinResponse> SpinAsync(string betToken, string requestGuid);
        Task<Slot401MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
        Task<Slot401MaasReSpinResponse> ReSpinAsync(string requestGuid);
    }
}
