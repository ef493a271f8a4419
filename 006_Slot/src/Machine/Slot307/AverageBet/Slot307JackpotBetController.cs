/*
 * Updates every jackpot display for a given bet. For each jackpot item controller it maps the
 * jackpot type to an id and takes that jackpot's bet multiplier from the start-game response's
 * progressive state. It adds the coin prize pool from the latest spin response and sets the result
 * on the control registered for that type.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.ControlHolder;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot307.AverageBet
{
    public class Slot307JackpotBetController
    {
        private const string CollecrJackpotItem = "COLLECT_JACKPOT_PRIZE_TO_WIN_BET_AMOUNT";
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IJackpotTypeToIdMappingConfig _toIdMappingConfig;
        private readonly IJackpotControlProvider _controlProvider;
        private readonly IEnumerable<IJackpotItemController> _itemControllers;

        protected SpinResponse StartResponse => _startGameResponseProvider.Response.SpinResponse;

        /// <summary>
        /// Falls back to the start-game spin response while no current spin response exists.
        /// </summary>
        protected SpinResponse LastResponse => _responseProvider.Current ?? _startGameResponseProvider.Response.SpinResponse;

        public Slot307JackpotBetController(IJackpotControlProvider controlProvider,
                                           IEnumerable<IJackpotItemController> itemControllers,
                                           IStartGameResponseProvider startGameResponseProvider,
                                           IResponseProvider<SpinResponse> responseProvider,
                                           IJackpotTypeToIdMappingConfig toIdMappingConfig)
        {
            _controlProvider = controlProvider;
            _itemControllers = itemControllers;
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
            _toIdMappingConfig = toIdMappingConfig;
        }

        public void SetValue(long featureValue)
        {
            // Each jackpot item controller is updated independently with the same bet amount.
            foreach (IJackpotItemController controller in _itemControllers)
            {
                SetValueForController(featureValue, controller);
            }
        }

        private void SetValueForController(long betAmount, IJackpotItemController controller)
        {
            var toId = _toIdMappingConfig.TypeToIdMapping[controller.JackpotType];
            // A jackpot absent from the start response is left unchanged. The multiplier always
            // comes from the start state, while the prize pool prefers the latest response's
            // state.
            if (!StartResponse.TryGetProgressiveState(toId, out var startProgressiveState))
                return;
            var prizePoolMultiplier = startProgressiveState.GetTotalBetMultiplier(CollecrJackpotItem);
            if (!LastResponse.TryGetProgressiveState(toId, out var currentProgressiveState))
                currentProgressiveState = startProgressiveState;
            // For a bet of 100, a multiplier of 2.5 and a pool of 40 coins, the amount is
            // floor(250 + 40) = 290.
            var amount = (long)Math.Floor(betAmount * prizePoolMultiplier + currentProgressiveState.coinsPrizePool);
            _controlProvider.GetControlByType(controller.JackpotType).SetAmount(amount);
        }
    }
}
