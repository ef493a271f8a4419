/*
 * Slot332 game calls: start, a spin keyed by bet token and request guid, and a free spin keyed by
 * request guid; no method takes a cancellation token.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot332.Api
{
    public interface ISlot332MaasApi
    {
        Task<Slot332MaasStartGameResponse> GetStartGameAsync();
        Task<Slot332MaasSpinResponse> SpinAsync(string betToken, string requestGuid);
        Task<Slot332MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
    }
}
