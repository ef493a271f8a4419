/*
 * Forwards slot machine game requests to the machine service API and returns its responses. Only
 * the two spin paths publish a SpinResponseEvent carrying the response through the event
 * aggregator once the API call completes. Bonus, state, start, feature and collect calls return
 * the API task unchanged and publish no event. Overloads without a spin result type fill in
 * SpinResult. Cheat arguments default to NoCheat and are passed through as given.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API;
using Slots.Common.API.Model.Machine;
using Slots.Common.Events;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Slot.Model;

namespace Slots.Common.Slot
{
    public class GameService: IGameService
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IMachineServiceApi _machineServiceApi;

        public GameService(IEventAggregator eventAggregator, IMachineServiceApi machineServiceApi)
        {
            _eventAggregator = eventAggregator;
            _machineServiceApi = machineServiceApi;
        }
        
        /// <summary>
        /// Shorthand for the two-type overload with SpinResult as the spin result type, so it also
        /// publishes the spin event.
        /// </summary>
        public Task<T> SpinAsync<T>(int linesCount,
                                    int betId,
                                    int gameSubTypeId,
                                    string requestGuid,
                                    MultiplierData multiplier,
                                    ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse
        {
            return SpinAsync<T, SpinResult>(linesCount, betId, gameSubTypeId, requestGuid, multiplier, cheat);
        }

        public async Task<T> SpinAsync<T, TSpinResult>(int linesCount,
                                                       int betId,
                                                       int gameSubTypeId,
                                                       string requestGuid,
                                                       MultiplierData multiplier,
                                                       ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse where TSpinResult: SpinResult
        {
            // ConfigureAwait(false) lets the code after the await, including the event send, run
            // without returning to the caller's synchronization context.
            var response = await _machineServiceApi.SpinAsync<T, TSpinResult>(linesCount,  betId, gameSubTypeId, requestGuid, multiplier, cheat).ConfigureAwait(false);
            // The send is not awaited, so the response is returned without waiting on event
            // delivery. Listeners get the same response object that the caller receives.
            _eventAggregator.SendMessageAsync(new SpinResponseEvent(response));
            return response;
        }

        public async Task<T> ExtendedSpinAsync<T>(int linesCount,
                                                  int betId,
                                                  int gameSubTypeId,
                                                  string requestGuid,
                                                  MultiplierData multiplier,
                                                  IExtendedSpinData requestData,
                                                  ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse
        {
            // Same flow as the plain spin, with requestData also passed to the API for the
            // extended request.
            var response = await _machineServiceApi.ExtendedSpinAsync<T>(linesCount, betId, gameSubTypeId, requestGuid, multiplier, requestData, cheat).ConfigureAwait(false);
            _eventAggregator.SendMessageAsync(new SpinResponseEvent(response));
            return response;
        }

        /// <summary>
        /// Bonus requests are passed straight through and publish no event.
        /// </summary>
        public Task<T> BonusAsync<T>(int choose,
                                     int gameSubTypeId,
                                     BonusAction action,
                                     ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : BonusLevelResponse
        {
            return _machineServiceApi.BonusAsync<T>(choose, gameSubTypeId, action, cheat);
        }

        /// <summary>
        /// Sends a bonus request with choose fixed at 0 and the CancelBonusRestore action, and
        /// passes no cheat argument.
        /// </summary>
        public Task<BonusLevelResponse> CancelBonusRestore(int gameSubTypeId)
        {
            return _machineServiceApi.BonusAsync<BonusLevelResponse>(0, gameSubTypeId, BonusAction.CancelBonusRestore);
        }
        
        /// <summary>
        /// Non-generic state and start requests ask the API to parse spin results as the base
        /// SpinResult type. The generic overloads let a game pick a derived type instead.
        /// </summary>
        public Task<StartGameResponse> StateAsync(int gameSubTypeId)
        {
            return _machineServiceApi.StateAsync<SpinResult>(gameSubTypeId);
        }
        
        public Task<StartGameResponse> StateAsync<TSpinResult>(int gameSubTypeId) where TSpinResult: SpinResult
        {
            return _machineServiceApi.StateAsync<TSpinResult>(gameSubTypeId);
        }

        public Task<StartGameResponse> StartGameAsync(int gameSubTypeId)
        {
            return _machineServiceApi.StartGameAsync<SpinResult>(gameSubTypeId);
        }
        
        public Task<StartGameResponse> StartGameAsync<TSpinResult>(int gameSubTypeId) where TSpinResult: SpinResult
        {
            return _machineServiceApi.StartGameAsync<TSpinResult>(gameSubTypeId);
        }

        public Task<List<GameFeature>> GetFeaturesInfoAsync(int gameId, int gameSubTypeId)
        {
            return _machineServiceApi.GetFeaturesInfoAsync(gameId, gameSubTypeId);
        }

        /// <summary>
        /// Collect requests go straight to the API and, unlike spins, publish no SpinResponseEvent.
        /// </summary>
        public Task<T> CollectAsync<T>(int linesCount,
                                       int betId,
                                       int gameSubTypeId,
                                       MultiplierData multiplier,
                                       ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse
        {
            return _machineServiceApi.CollectAsync<T>(linesCount, betId, gameSubTypeId, multiplier, cheat);
        }

        public Task<T> CollectItemAsync<T>(int gameSubTypeId, int choice, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse
        {
            return _machineServiceApi.CollectItemAsync<T>(gameSubTypeId, choice, cheat);
        }

        /// <summary>
        /// Same as CollectItemAsync, with a page id forwarded as well.
        /// </summary>
        public Task<T> CollectItemOnPageAsync<T>(int gameSubTypeId, int choice, int pageId, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse
        {
            return _machineServiceApi.CollectItemOnPageAsync<T>(gameSubTypeId, choice, pageId, cheat);
        }
    }
}
