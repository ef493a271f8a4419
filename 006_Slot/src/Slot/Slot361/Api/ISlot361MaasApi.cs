/*
 * Slot361 MAAS endpoints for starting a game, spinning with a bet token and free spins, each with
 * its response DTO.
 */
using System.Threading.Tasks;

using TelmeRia.Slot.Slot.Slot361.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot361.Api
{
    public interface ISlot361MaasApi
    {
        Task<Slot361MaasStartGameResponse> StartGameAsync();

        Task<Slot361MaasSpinResponse> SpinAsync(
            string betToken,
            string requestGuid
        );

        Task<Slot361MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
    }
}
