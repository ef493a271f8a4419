/*
 * Slot 383 start game, spin and free spin calls. Spin takes a long bet amount and a request guid
 * instead of the api's string bet token.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot383.Services
{
    public interface ISlot383Service
    {
        public Task<Slot383MaasStartGameResponse> StartGameAsync();
        public Task<Slot383MaasSpinResponse> SpinAsync(long spinBet, string requestGuid);
        public Task<Slot383MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
    }
}
