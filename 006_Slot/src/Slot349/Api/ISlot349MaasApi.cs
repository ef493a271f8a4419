/*
 * Declares the slot 349 server calls: start game, paid spin with a bet token, free spin and
 * re-spin, each returning a typed response. Unlike slot 336, the spin calls take only a request id
 * and no request time.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot349.Api;

public interface ISlot349MaasApi
{
    Task<Slot349MaasStartGameResponse> GetStartGameAsync();
        
    Task<Slot349MaasSpinResponse> SpinAsync(string betToken, string requestGuid);
        
    Task<Slot349MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
        
    Task<Slot349MaasReSpinResponse> ReSpinAsync(string requestGuid);
}
