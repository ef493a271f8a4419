/*
 * Remote calls for slot 383, returned as tasks. Start game takes no arguments, spin sends a bet
 * token and request guid, and free spin sends a request guid.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot383.Api
{
    public interface ISlot383MaasApi
    {
        public Task<Slot383MaasStartGameResponse> StartGameAsync();
        public Task<Slot383MaasSpinResponse> SpinAsync(string betToken, string requestGuid);
        public Task<Slot383MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
    }
}
