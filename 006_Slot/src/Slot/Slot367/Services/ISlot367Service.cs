/*
 * Slot367 service contract: start game, spin, free spin and respin, with the MAAS API's response
 * types.
 */
using System.Threading.Tasks;

using TelmeRia.Slot.Slot.Slot367.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot367.Services
{
    public interface ISlot367Service
    {
        Task<Slot367MaasStartGameResponse> StartGameAsync();
        /// <summary>
        /// Takes a numeric bet; the API instead takes a bet token.
        /// </summary>
        Task<Slot367MaasSpinResponse> SpinAsync(
            long spinBet,
            string requestGuid
        );

        Task<Slot367MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);

        Task<Slot367MaasReSpinResponse> ReSpinAsync(string requestGuid);
    }
}
