/*
 * Sends slot 112's re-spin request through a SpinFacade and records the answer as the wrapper's
 * last response. The constructor only stores the request services and the cancellation source.
 * Initialize must run before DoRespinRequest, because it supplies the feature manager and response
 * wrapper and builds the facade; until then those three fields are null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Slot.Slot112
{
    /// <summary>
    /// Sends 112's silent re-spin: a spin request at the current bet, outside the state machine (as Slot83RespinRequestor
    /// does), whose response the silent re-spin component starts the state machine with.
    /// </summary>
    internal class Slot112ReSpinRequestor
    {
        private readonly ISlotRequestFacade _slotRequestFacade;
        private readonly IGameService _gameService;
        private readonly GameInfo _gameInfo;
        private readonly ResponseConverter _responseConverter;
        /// <summary>
        /// Its token goes into every request, so cancelling this shared source ends a pending
        /// re-spin.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;

        private GameFeatureManager _gameFeatureManager;
        private ResponseWrapper _responseWrapper;
        private SpinFacade _spinFacade;

        public Slot112ReSpinRequestor(ISlotRequestFacade requestFacade, IGameService gameService, GameInfo gameInfo,
            ResponseConverter responseConverter, CancellationTokenSource cancellationTokenSource)
        {
            _slotRequestFacade = requestFacade;
            _gameService = gameService;
            _gameInfo = gameInfo;
            _responseConverter = responseConverter;
            _cancellationTokenSource = cancellationTokenSource;
        }

        public void Initialize(GameFeatureManager gameFeatureManager, ResponseWrapper responseWrapper)
        {
            _gameFeatureManager = gameFeatureManager;
            _responseWrapper = responseWrapper;
            // The facade is built here rather than in the constructor, so a second Initialize call
            // replaces it.
            _spinFacade = new SpinFacade(_slotRequestFacade, _gameService, _responseConverter);
        }

        public async Task<SpinResponse> DoRespinRequest()
        {
            try
            {
                // Each request gets a fresh GUID string and spins at the game info's sub type id.
                var response = await _spinFacade.SpinAsync(_gameFeatureManager, _gameInfo.gameSubTypeId,
                    Guid.NewGuid().ToString(), null, _cancellationTokenSource.Token);
                // The wrapper is updated only after a successful answer, so later readers of
                // LastResponse see this re-spin.
                _responseWrapper.LastResponse = response;
                return response;
            }
            catch (OperationCanceledException)
            {
                // On cancellation the caller gets null instead of an exception and must check for
                // it, and LastResponse keeps its earlier value. Other exceptions still propagate.
                return null;
            }
        }
    }
}
