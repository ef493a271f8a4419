/*
 * Game-facing facade over the machine service API for slot play: spins, bonus actions, state
 * queries, game start, feature info and collect calls. Most methods return the API task directly.
 * Only spin awaits the response, then publishes a SpinResponseEvent through the event aggregator
 * before returning it. The non-generic overloads default the spin result type to SpinResult.
 */
using Slots.Common.API;
using Slots.Common.API.Model.Machine;
using Slots.Common.Events;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Plugin.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.Plugin
{
    public class GameService : IGameService
    {
        private readonly IEventAggregator _eventAggregator;

        private readonly IMachineServiceApi _machineServiceApi;

        public GameService(IEventAggregator eventAggregator, IMachineServiceApi machineServiceApi)
        {
            _eventAggregator = eventAggregator;
            _machineServiceApi = machineServiceApi;
        }

        public Task<T> SpinAsync<T>(int linesCount, int betId, int gameSubTypeId, MultiplierData multiplier, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse
        {
            // Delegates to the two-type overload with SpinResult, so the spin event is still
            // published.
            return SpinAsync<T, SpinResult>(linesCount, betId, gameSubTypeId, multiplier, cheat);
        }

        public async Task<T> SpinAsync<T, TSpinResult>(int linesCount, int betId, int gameSubTypeId, MultiplierData multiplier, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat)
            where T : SpinGameResponse
            where TSpinResult : SpinResult
        {
            // ConfigureAwait(false) lets the event dispatch and the return run off the caller's
            // synchronization context.
            T response = await _machineServiceApi.SpinAsync<T, TSpinResult>(linesCount, betId, gameSubTypeId, multiplier, cheat).ConfigureAwait(false);
#pragma warning disable 4014
            // Publishing is fire-and-forget: the unawaited-task warning is suppressed, and the
            // response returns without waiting for subscribers. A failure in the send task is not
            // observed here.
            _eventAggregator.SendMessageAsync(new SpinResponseEvent(response));
#pragma warning restore 4014
            return response;
        }

        /// <summary>
        /// Unlike spin, bonus responses are passed through without publishing any event.
        /// </summary>
        public Task<T> BonusAsync<T>(int choose, int gameSubTypeId, BonusAction action, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : BonusLevelResponse
        {
            return _machineServiceApi.BonusAsync<T>(choose, gameSubTypeId, action, cheat);
        }

        public Task<BonusLevelResponse> CancelBonusRestore(int gameSubTypeId)
        {
            // Cancelling a bonus restore is sent as a bonus call with choice 0 and no cheat.
            return _machineServiceApi.BonusAsync<BonusLevelResponse>(0, gameSubTypeId, BonusAction.CancelBonusRestore, ApiRequest.Cheat.NoCheat);
        }

        public Task<StartGameResponse> StateAsync(int gameSubTypeId)
        {
            return _machineServiceApi.StateAsync<SpinResult>(gameSubTypeId);
        }

        public Task<StartGameResponse> StateAsync<TSpinResult>(int gameSubTypeId) where TSpinResult : SpinResult
        {
            return _machineServiceApi.StateAsync<TSpinResult>(gameSubTypeId);
        }

        public Task<StartGameResponse> StartGameAsync(int gameSubTypeId)
        {
            return _machineServiceApi.StartGameAsync<SpinResult>(gameSubTypeId);
        }

        public Task<StartGameResponse> StartGameAsync<TSpinResult>(int gameSubTypeId) where TSpinResult : SpinResult
        {
            return _machineServiceApi.StartGameAsync<TSpinResult>(gameSubTypeId);
        }

        public Task<List<GameFeature>> GetFeaturesInfoAsync(int gameId, int gameSubTypeId)
        {
            return _machineServiceApi.GetFeaturesInfoAsync(gameId, gameSubTypeId);
        }

        public Task<T> CollectAsync<T>(int linesCount, int betId, int gameSubTypeId, MultiplierData multiplier, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse
        {
            // Collect responses are not published as spin events, unlike SpinAsync.
            return _machineServiceApi.CollectAsync<T>(linesCount, betId, gameSubTypeId, multiplier, cheat);

        }

        public Task<T> CollectItemAsync<T>(int gameSubTypeId, int choice, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse
        {
            return _machineServiceApi.CollectItemAsync<T>(gameSubTypeId, choice, cheat);
        }

        public Task<T> CollectItemOnPageAsync<T>(int gameSubTypeId, int choice, int pageId, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse
        {
            // Same as CollectItemAsync, but it also sends the page id.
            return _machineServiceApi.CollectItemOnPageAsync<T>(gameSubTypeId, choice, pageId, cheat);
        }
    }
}
