/*
 * Service contract for Slot408 with start, spin and free spin. Unlike the Slot401 and Slot409
 * services, it declares no re-spin call.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot408.Services
{
    public interface ISlot408Service
    {
        Task<Slot408MaasStartGameResponse> StartGameAsync();
        
        /// <summary>
        /// The bet is a long amount here, while ISlot408MaasApi.SpinAsync takes a string bet token
        /// instead.
        /// </summary>
        Task<Slot408MaasSpinResponse> SpinAsync(long spinBet, string requestGuid);
        
        Task<Slot408MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
    }
}
