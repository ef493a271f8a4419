/*
 * Slot366 MAAS endpoints: start game, bet-token spin, free spin and respin; the last three take a
 * request GUID.
 */
using System.Threading.Tasks;

using TelmeRia.Slot.Slot.Slot366.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot366.Api
{
    public interface ISlot366MaasApi
    {
        Task<Slot366MaasStartGameResponse> StartGameAsync();

        /// <summary>
        /// The service takes a numeric bet instead of this token.
        /// </summary>
        Task<Slot366MaasSpinResponse> SpinAsync(
            string betToken,
            string requestGuid
        );

        Task<Slot366MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);

        Task<Slot366MaasReSpinResponse> ReSpinAsync(string requestGuid);
    }
}
