/*
 * Slot361 service contract: start game, spin with a numeric bet and request GUID, and free spin.
 */
using System.Threading.Tasks;

using TelmeRia.Slot.Slot.Slot361.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot361.Services
{
    public interface ISlot361Service
    {
        Task<Slot361MaasStartGameResponse> StartGameAsync();

        /// <summary>
        /// The API variant takes a bet token instead.
        /// </summary>
        Task<Slot361MaasSpinResponse> SpinAsync(
            long spinBet,
            string requestGuid
        );

        Task<Slot361MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
    }
}
