/*
 * Service-level counterpart of ISlot401MaasApi, with the same four calls and the same response
 * types.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot401.Services
{
    public interface ISlot401Service
    {
        Task<Slot401MaasStartGameResponse> StartGameAsync();
        /// <summary>
        /// Takes the bet as a long amount, whereas ISlot401MaasApi.SpinAsync takes a string bet
        /// token.
        /// </summary>
        Task<Slot401MaasSpinResponse> SpinAsync(long spinBet, string requestGuid);
        Task<Slot401MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
        Task<Slot401MaasReSpinResponse> ReSpinAsync(string requestGuid);
    }
}
