/*
 * Slot 369 calls: start game, spin with a long bet amount and request guid, free spin and respin
 * with a request guid, and a minigame call with no arguments. Each returns its response dto as a
 * task. The minigame response is the same type the wheel sector handlers receive in Handle.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot369.Services
{
    public interface ISlot369Service
    {
        public Task<Slot369MaasStartGameResponse> StartGameAsync();
        public Task<Slot369MaasSpinResponse> SpinAsync(long spinBet, string requestGuid);
        public Task<Slot369MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
        public Task<Slot369MaasReSpinResponse> ReSpinAsync(string requestGuid);
        public Task<Slot369MaasMinigameResponse> MiniGameAsync();
    }
}
