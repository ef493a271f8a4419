/*
 * Remote Slot408 calls: start game, spin with a string bet token and request guid, and free spin
 * with a guid. No re-spin call is declared.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot408.Api
{
    public interface ISlot408MaasApi
    {
        Task<Slot408MaasStartGameResponse> StartGameAsync();
        Task<Slot408MaasSpinResponse> SpinAsync(string betToken, string requestGuid);

        Task<Slot408MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
    }
}
