/*
 * Slot 377 start game, spin, free spin and pick bonus calls. Spin takes a long bet amount rather
 * than the api's bet token. The pick bonus method is named PickBonusGameAsync here but takes the
 * same request guid and pick position strings.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot377.Services
{
    public interface ISlot377Service
    {
        public Task<Slot377MaasStartGameResponse> StartGameAsync();
        public Task<Slot377MaasSpinResponse> SpinAsync(long spinBet, string requestGuid);
        public Task<Slot377MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
        public Task<Slot377MaasPickBonusResponse> PickBonusGameAsync(string requestGuid, string pickPosition);
    }
}
