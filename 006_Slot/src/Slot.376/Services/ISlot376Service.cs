/*
 * Slot 376 start game, spin and free spin calls. Spin takes a long bet amount and a request guid
 * rather than the api's string bet token.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot376.Services
{
    public interface ISlot376Service
    {
        public Task<Slot376MaasStartGameResponse> StartGameAsync();
        public Task<Slot376MaasSpinResponse> SpinAsync(long spinBet, string requestGuid);
        public Task<Slot376MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
    }
}
