/*
 * Offers the same four slot 370 calls as the api interface, with two differences. Spin here takes
 * a long bet amount instead of a string bet token, and MiniGameAsync takes no request guid at all.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot370.Api.Services
{
    public interface ISlot370Service
    {
        public Task<Slot370MaasStartGameResponse> StartGameAsync();
        public Task<Slot370MaasSpinResponse> SpinAsync(long spinBet, string requestGuid);
        public Task<Slot370MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
        public Task<Slot370MaasMinigameResponse>  MiniGameAsync();
    }
}
