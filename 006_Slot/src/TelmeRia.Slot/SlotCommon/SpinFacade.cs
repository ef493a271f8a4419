/*
 * Sends requests to the game server and turns spin answers into reel responses. State and
 * start-game go straight to the game service. All spin overloads end in the full SpinAsync. That
 * method and ExtendedSpinAsync work the same way. Each wraps its service call in
 * CallAndRepeatWhileFails with the caller's token. Each reads the lines count and bet id from the
 * feature manager and adds the cheat picked from the touch area. Each then passes the raw answer
 * through Convert. Convert also records the raw spin result and the converted response on the
 * optional response wrapper. That makes the wrapper the shared place to find the last spin.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Slot;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.CheatArea.Area;
using SpinResponse = TelmeRia.Core.ReelNetAPI.SpinResponse;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.SlotCommon
{
    /// <summary>
    /// The slot's requests to the game server: start game, state and spins (with the bet and lines of the feature
    /// manager), repeated while they fail, the spin answers converted to the reels' responses.
    /// </summary>
    public class SpinFacade : ISpinFacade
    {
        private readonly ISlotRequestFacade _requestFacade;
        private readonly IGameService _gameService;
        private readonly ResponseConverter _responseConverter;
        /// <summary>
        /// Optional: when null, Convert only converts and records nothing.
        /// </summary>
        private readonly ResponseWrapper _responseWrapper;

        public SpinFacade(ISlotRequestFacade requestFacade, IGameService gameService, ResponseConverter responseConverter,
            ResponseWrapper responseWrapper = null)
        {
            _requestFacade = requestFacade;
            _gameService = gameService;
            _responseConverter = responseConverter;
            _responseWrapper = responseWrapper;
        }

        /// <summary>
        /// Passed straight to the game service, without the repeat wrapper the spins use.
        /// </summary>
        public Task<StartGameResponse> StateAsync(int gameSubTypeId) => _gameService.StateAsync(gameSubTypeId);

        public Task<StartGameResponse> StartGameAsync(int gameSubTypeId) => _gameService.StartGameAsync(gameSubTypeId);

        /// <summary>
        /// The shorter overloads pass a null touch area, which GetCheat turns into NoCheat, and no
        /// post-process.
        /// </summary>
        public Task<SpinResponse> SpinAsync(GameFeatureManager gameFeatureManager, int subGameId, string requestGuid,
            MultiplierData multiplierData, CancellationToken token) =>
            SpinAsync(gameFeatureManager, subGameId, requestGuid, null, multiplierData, token, null);

        public Task<SpinResponse> SpinAsync(GameFeatureManager gameFeatureManager, int subGameId, string requestGuid,
            AbstractTouchArea touchArea, MultiplierData multiplierData, CancellationToken token) =>
            SpinAsync(gameFeatureManager, subGameId, requestGuid, touchArea, multiplierData, token, null);

        public async Task<SpinResponse> ExtendedSpinAsync(GameFeatureManager gameFeatureManager, int subGameId,
            string requestGuid, AbstractTouchArea touchArea, MultiplierData multiplierData, IExtendedSpinData requestData,
            CancellationToken token)
        {
            // The call is passed as a lambda, so each repeat calls the service again. LinesCount,
            // BetId and the cheat are read anew at every attempt.
            var response = await _requestFacade.CallAndRepeatWhileFails(
                () => _gameService.ExtendedSpinAsync<SpinGameResponse>(gameFeatureManager.LinesCount, gameFeatureManager.BetId,
                    subGameId, requestGuid, multiplierData, requestData, GetCheat(touchArea)), token);

            return Convert(response);
        }

        public async Task<SpinResponse> SpinAsync(GameFeatureManager gameFeatureManager, int subGameId, string requestGuid,
            AbstractTouchArea touchArea, MultiplierData multiplierData, CancellationToken token,
            Action<SpinGameResponse> responsePostProcess)
        {
            var response = await _requestFacade.CallAndRepeatWhileFails(
                () => _gameService.SpinAsync<SpinGameResponse>(gameFeatureManager.LinesCount, gameFeatureManager.BetId,
                    subGameId, requestGuid, multiplierData, GetCheat(touchArea)), token);

            // Runs on the raw server response once the repeated call has succeeded, before Convert
            // reads it.
            responsePostProcess?.Invoke(response);

            return Convert(response);
        }

        private SpinResponse Convert(SpinGameResponse response)
        {
            // Converts from the server's spin model to the reel-side SpinResponse.
            var spinResponse = _responseConverter.Convert<SpinGameResponse, SpinResponse>(response);

            if (_responseWrapper != null)
            {
                // Both the raw spin result and its converted form are stored, so later readers of
                // the wrapper see this spin.
                _responseWrapper.SpinResult = response.spinResult;
                _responseWrapper.LastResponse = spinResponse;
            }

            return spinResponse;
        }

        // The cheat the tester chose on the cheat area, else none.
        private static ApiRequest.Cheat GetCheat(AbstractTouchArea touchArea) =>
            touchArea != null && Enum.TryParse(touchArea.LastCheat, out ApiRequest.Cheat cheat) ? cheat : ApiRequest.Cheat.NoCheat;
    }
}
