/*
 * Remote calls for slot 376, each returning its response dto as a task. Start game takes no
 * arguments, spin sends a string bet token and a request guid, and free spin sends a request guid.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Feature.Maas.Api;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot376.Api
{
    public interface ISlot376MaasApi
    {
        public Task<Slot376MaasStartGameResponse> StartGameAsync();
        public Task<Slot376MaasSpinResponse> SpinAsync(string betToken, string requestGuid);
        public Task<Slot376MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
    }
}
