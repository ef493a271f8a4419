/*
 * Declares the slot 349 game service for start game and three kinds of spin. The paid spin takes a
 * long bet amount, whereas the server API takes a bet token string, and no call carries a request
 * time.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot349.Services;

public interface ISlot349Service
{
    Task<Slot349MaasStartGameResponse> StartGameAsync();
    
    Task<Slot349MaasSpinResponse> SpinAsync(long spinBet, string requestGuid);
    
    Task<Slot349MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
    
    Task<Slot349MaasReSpinResponse> ReSpinAsync(string requestGuid);
}
