/*
 * Slot354 service contract for start game, spin, free spin and respin, returning the same MAAS
 * response types as the API.
 */
using System.Threading.Tasks;

using TelmeRia.Slot.Slot.Slot354.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot354.Services
{
    public interface ISlot354Service
    {
        Task<Slot354MaasStartGameResponse> StartGameAsync();
        /// <summary>
        /// Takes a numeric bet, unlike the API's bet token.
        /// </summary>
        Task<Slot354MaasSpinResponse> SpinAsync(
            long spinBet,
            string requestGuid
        );

        Task<Slot354MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);

        Task<Slot354MaasReSpinResponse> ReSpinAsync(string requestGuid);
    }
}
