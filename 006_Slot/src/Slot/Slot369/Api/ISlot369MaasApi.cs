/*
 * Slot369 MAAS endpoints: start game, bet-token spin, free spin, respin and mini game, each
 * returning its own response DTO.
 */
using System.Threading.Tasks;

using TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot369.Api
{
    public interface ISlot369MaasApi
    {
        Task<Slot369MaasStartGameResponse> StartGameAsync();

        /// <summary>
        /// Only this call takes a bet token; start game takes nothing and the rest take a request
        /// GUID.
        /// </summary>
        Task<Slot369MaasSpinResponse> SpinAsync(
            string betToken,
            string requestGuid
        );

        Task<Slot369MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);

        Task<Slot369MaasReSpinResponse> ReSpinAsync(string requestGuid);

        Task<Slot369MaasMinigameResponse> MiniGameAsync(string requestGuid);
    }
}
