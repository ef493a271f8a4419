/*
 * Mirrors the Slot332 API, except that SpinAsync takes a long bet instead of a string bet token;
 * the responses use the same DTO types.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot332.Services
{
    public interface ISlot332Service
    {
        Task<Slot332MaasStartGameResponse> StartGameAsync();
        Task<Slot332MaasSpinResponse> SpinAsync(long spinBet, string requestGuid);
        Task<Slot332MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
    }
}
