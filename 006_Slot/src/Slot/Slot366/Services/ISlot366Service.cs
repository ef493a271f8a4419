/*
 * Slot366 service contract with the same four calls and response types as the MAAS API.
 */
using System.Threading.Tasks;

using TelmeRia.Slot.Slot.Slot366.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot366.Services
{
    public interface ISlot366Service
    {
        Task<Slot366MaasStartGameResponse> StartGameAsync();
        /// <summary>
        /// Takes a numeric bet where the API takes a bet token.
        /// </summary>
        Task<Slot366MaasSpinResponse> SpinAsync(
            long spinBet,
            string requestGuid
        );

        Task<Slot366MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);

        Task<Slot366MaasReSpinResponse> ReSpinAsync(string requestGuid);
    }
}
