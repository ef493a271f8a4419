/*
 * Declares the slot 336 game service for start game and three kinds of spin, each returning a
 * server response. The paid spin takes a long bet amount, whereas the server API takes a bet token
 * string.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot336.Services;

public interface ISlot336Service
{
    Task<Slot336MaasStartGameResponse> StartGameAsync();
    Task<Slot336MaasSpinResponse> SpinAsync(long spinBet, string requestGuid, string requestTime);
    Task<Slot336MaasFreeSpinResponse> FreeSpinAsync(string requestGuid, string requestTime);
    Task<Slot336MaasReSpinResponse> ReSpinAsync(string requestGuid, string requestTime);
}
