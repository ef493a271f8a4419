/*
 * Wraps another game service and forwards every request to it unchanged, except bonus requests,
 * which can be steered by queued cheat picks. Cheat picks arrive as bonus-cheat events and are
 * stored in a first-in, first-out queue. Each bonus call then takes the oldest pick and uses its
 * cheat mode and choice value in place of the caller's. Opening a machine or disposing the
 * decorator empties the queue, so picks queued for one machine are not spent on another.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;
using Slots.Common.Events;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Slot.Model;

namespace Slots.Common.Slot.Dev
{
    public class DevGameServiceDecorator : IGameService, IListener<BonusProcessCheatEvent>, IListener<OpenMachineEvent>, IDisposable
    {
        private readonly IGameService _gameService;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Pending bonus overrides, used up one per BonusAsync call in the order they were queued;
        /// the two Handle methods fill and clear it and BonusAsync drains it.
        /// </summary>
        private Queue<BonusCheatData> _bonusChoicesCheats;

        public DevGameServiceDecorator(IGameService gameService, IEventAggregator eventAggregator)
        {
            _gameService = gameService;
            _eventAggregator = eventAggregator;
            // Registering here means cheat and machine events are handled from construction
            // onward, until Dispose removes the listener.
            _eventAggregator.AddListener(this);

            _bonusChoicesCheats = new Queue<BonusCheatData>();
        }
        
        public Task<T> BonusAsync<T>(int choose, int gameSubTypeId, BonusAction action, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : BonusLevelResponse
        {
            if(!_bonusChoicesCheats.IsNullOrEmpty())
            {
                // A dequeued entry replaces both the cheat mode and the choice, so an entry
                // holding NoCheat and 0 still sets choose to 0 for this call.
                var nextChoice = _bonusChoicesCheats.Dequeue();
                cheat = nextChoice.Cheat;
                choose = nextChoice.CheatValue;
            }
            // With an empty queue the caller's own choose and cheat are passed on as given.
            return _gameService.BonusAsync<T>(choose, gameSubTypeId, action, cheat);
        }

        /// <summary>
        /// This and the remaining service methods hand their arguments straight to the wrapped
        /// service with no cheat handling.
        /// </summary>
        public Task<BonusLevelResponse> CancelBonusRestore(int gameSubTypeId)
        {
            return _gameService.CancelBonusRestore(gameSubTypeId);
        }

        public Task<T> SpinAsync<T>(int linesCount, int betId, 
            int gameSubTypeId, string requestGuid, 
            MultiplierData multiplier, 
            ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse
        {
            return _gameService.SpinAsync<T>(linesCount, betId, gameSubTypeId, requestGuid, multiplier, cheat);
        }

        public Task<T> SpinAsync<T, TSpinResult>(int linesCount, int betId, int gameSubTypeId, string requestGuid, MultiplierData multiplier,
            ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse where TSpinResult : SpinResult
        {
            return _gameService.SpinAsync<T, TSpinResult>(linesCount, betId, gameSubTypeId, requestGuid, multiplier, cheat);
        }

        public Task<T> ExtendedSpinAsync<T>(
            int linesCount, int betId, int gameSubTypeId, string requestGuid, MultiplierData multiplier, IExtendedSpinData requestData,
            ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse
        {
            return _gameService.ExtendedSpinAsync<T>(linesCount, betId, gameSubTypeId, requestGuid, multiplier, requestData, cheat);
        }

        public Task<StartGameResponse> StateAsync(int gameSubTypeId)
        {
            return _gameService.StateAsync(gameSubTypeId);
        }

        public Task<StartGameResponse> StateAsync<TSpinResult>(int gameSubTypeId) where TSpinResult : SpinResult
        {
            return _gameService.StateAsync<TSpinResult>(gameSubTypeId);
        }

        public Task<StartGameResponse> StartGameAsync(int gameSubTypeId)
        {
            return _gameService.StartGameAsync(gameSubTypeId);
        }

        public Task<StartGameResponse> StartGameAsync<TSpinResult>(int gameSubTypeId) where TSpinResult : SpinResult
        {
            return _gameService.StartGameAsync<TSpinResult>(gameSubTypeId);
        }
        
        public Task<List<GameFeature>> GetFeaturesInfoAsync(int gameId, int gameSubTypeId)
        {
            return _gameService.GetFeaturesInfoAsync(gameId, gameSubTypeId);
        }

        public Task<T> CollectAsync<T>(int linesCount, int betId, int gameSubTypeId, MultiplierData multiplier, 
            ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse
        {
            return _gameService.CollectAsync<T>(linesCount, betId, gameSubTypeId, multiplier, cheat);
        }

        public Task<T> CollectItemAsync<T>(int gameSubTypeId, int choice, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse
        {
            return _gameService.CollectItemAsync<T>(gameSubTypeId, choice, cheat);
        }

        public Task<T> CollectItemOnPageAsync<T>(int gameSubTypeId, int choice, int pageId, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat)
            where T : SpinGameResponse
        {
            return _gameService.CollectItemOnPageAsync<T>(gameSubTypeId, choice, pageId, cheat);
        }
        
        public void Handle(BonusProcessCheatEvent message)
        {
            // The initial value always takes the first queued slot: a non-zero value asks for a
            // forced bonus pick, while zero yields a NoCheat entry. For example, InitValue 3 with
            // two choices queues three entries. The next three bonus calls are then overridden,
            // and the fourth uses the caller's arguments.
            _bonusChoicesCheats.Enqueue(new BonusCheatData(message.InitValue != 0 ? ApiRequest.Cheat.CheatBonusPick : ApiRequest.Cheat.NoCheat, message.InitValue));
            // The choices are queued after the initial value, in the order the event lists them.
            foreach(var cheatData in message.Choices)
            {
                _bonusChoicesCheats.Enqueue(cheatData);
            }
        }

        public void Handle(OpenMachineEvent message)
        {
            // Drops any unspent picks when a machine opens, so they cannot carry over to the next
            // machine's bonus rounds.
            _bonusChoicesCheats.Clear();
        }

        public void Dispose()
        {
            _bonusChoicesCheats.Clear();
            // Unsubscribes so the aggregator stops delivering events to this instance; the queue
            // is cleared first so no leftover picks remain.
            _eventAggregator.RemoveListener(this);
        }

    }
}
