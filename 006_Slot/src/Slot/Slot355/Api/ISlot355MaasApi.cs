/*
 * Slot355 MAAS endpoints: start game, a bet-token spin, free spin and power play spin, each
 * returning its own response DTO.
 */
using System.Threading.Tasks;

using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.PowerPlay;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot355.Api
{
    public interface ISlot355MaasApi
    {
        Task<Slot355MaasStartGameResponse> StartGameAsync();

        Task<Slot355MaasSpinResponse> SpinAsync(
            string betToken,
            string requestGuid
        );

        Task<Slot355MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);

        /// <summary>
        /// Power play takes a numeric bet directly, unlike SpinAsync's bet token.
        /// </summary>
        Task<Slot355MaasPowerPlaySpinResponse> PowerPlaySpinAsync(
            long spinBet,
            string requestGuid
        );
    }
}
