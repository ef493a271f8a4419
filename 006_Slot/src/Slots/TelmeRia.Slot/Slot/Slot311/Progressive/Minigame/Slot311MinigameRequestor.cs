/*
 * Sends the two bonus requests for the current slot. StartAsync opens the bonus with choice 0 and
 * the Start action. ChooseAsync sends the player's chosen index with the Choose action, and its
 * response is typed to carry the Slot311 prize message.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot;
using Slots.Common.API.Model.Machine;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Slot;
using Slots.Common.Slot.Model;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Minigame
{
    public class Slot311MinigameRequestor
    {
        private readonly ICurrentSlotIdStorage _slotIdStorage;
        private readonly IGameService _gameService;

        public Slot311MinigameRequestor(ICurrentSlotIdStorage slotIdStorage, IGameService gameService)
        {
            _slotIdStorage = slotIdStorage;
            _gameService = gameService;
        }
        
        public Task<BonusLevelResponse> StartAsync(CancellationToken token)
        {
            return _gameService.BonusAsync<BonusLevelResponse>(0, _slotIdStorage.CurrentSlotId, BonusAction.Start, ApiRequest.Cheat.None);
        }

        /// <summary>
        /// The slot id is read at call time, so each request targets whichever slot is current at
        /// that moment.
        /// </summary>
        public Task<BonusLevelResponse<Slot311BonusPrizeMessage>> ChooseAsync(int choice, CancellationToken token)
        {
            return _gameService.BonusAsync<BonusLevelResponse<Slot311BonusPrizeMessage>>(choice, _slotIdStorage.CurrentSlotId, BonusAction.Choose, ApiRequest.Cheat.None);
        }
    }
}
