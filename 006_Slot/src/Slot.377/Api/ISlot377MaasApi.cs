/*
 * Remote calls for slot 377, each returning its response dto as a task. They cover start game,
 * spin with a string bet token and request guid, and free spin with a request guid. Pick bonus
 * play sends a request guid and a pick position string.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.MysteryIcon;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.CashIcons;

namespace TelmeRia.Slot.Slot.Slot377.Api
{
    public interface ISlot377MaasApi
    {
        public Task<Slot377MaasStartGameResponse> StartGameAsync();
        public Task<Slot377MaasSpinResponse> SpinAsync(string betToken, string requestGuid);
        public Task<Slot377MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
        public Task<Slot377MaasPickBonusResponse> PlayBonusAsync(string requestGuid, string pickPosition);
    }
}
