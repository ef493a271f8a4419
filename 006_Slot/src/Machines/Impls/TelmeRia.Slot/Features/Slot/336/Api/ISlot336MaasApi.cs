/*
 * Declares the four slot 336 server calls: start game, paid spin with a bet token, free spin and
 * re-spin, each returning its own typed response. All three spin calls carry a request id string
 * and a request time string.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot336.Api;

public interface ISlot336MaasApi
{
    Task<Slot336MaasStartGameResponse> GetStartGameAsync();

    Task<Slot336MaasSpinResponse> SpinAsync(string betToken, string requestGuid, string requestTime);

    Task<Slot336MaasFreeSpinResponse> FreeSpinAsync(string requestGuid, string requestTime);
    
    Task<Slot336MaasReSpinResponse> ReSpinAsync(string requestGuid, string requestTime);
}
