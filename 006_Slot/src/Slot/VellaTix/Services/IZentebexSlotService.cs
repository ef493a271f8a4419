/*
 * Declares a service that starts a game, spins with a numeric bet instead of a token, and runs
 * four free-spin steps, returning VellaTix response DTOs.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;

namespace TelmeRia.Slot.Slot.VellaTix.Services
{
    public interface IZentebexSlotService
    {
        Task<VellaTixStartGameResponse> StartGameAsync();
        Task<VellaTixSpinResponse> SpinAsync(long spinBet, string requestGuid);
        Task<VellaTixFreeSpinResponse> FreeSpinWildAsync(string requestGuid);
        Task<VellaTixFreeSpinResponse> FreeSpinSpinsAsync(string requestGuid);
        Task<VellaTixFreeSpinResponse> FreeSpinPrizeAsync(string requestGuid);
        Task<VellaTixFreeSpinResponse> FreeSpinWinsAsync(string requestGuid);
    }
}
