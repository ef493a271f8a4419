/*
 * Computes the amount shown for one named jackpot on the panel. The jackpot's id comes from the
 * type-to-id mapping, and the bet multiplier comes from the progressive state in the start-game
 * response. The prize pool comes from the latest spin response, or from the start state when that
 * response has none. During free spins in super mode, the bet used is the floored average bet from
 * the latest response instead of the bet manager's feature value.
 */
namespace TelmeRia.Slot.Slot.Slot307.Jackpot
{
    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Managers;
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Item;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using TelmeRia.Slot.Common.Infra;

    using Slot307Condition = TelmeRia.Slot.Slot.Slot307.Slot307ConditionConstants;
    using Slots.Common.API.Model.Machine;

    using System;

    using static TelmeRia.Core.ReelNetAPI.SpinResponse;

    public class Slot307JackpotElementDataCalculator : IJackpotElementDataCalculator
    {
        private readonly string                                            _checkpointType;
        private readonly IBetManagerProvider                               _betManagerProvider;
        /// <summary>
        /// Holds the IsSuperFreeSpinsMode condition, which decides when the average bet replaces
        /// the feature bet.
        /// </summary>
        private readonly ICondition                                        _averageBetCondition;
        private readonly IResponseProvider<SpinResponse>            _responseProvider;
        private readonly ISlotStateProvider                                _slotStateProvider;
        private readonly IStartGameResponseProvider                        _startGameResponseProvider;
        private readonly IJackpotTypeToIdMappingConfig                     _toIdMappingConfig;

        public Slot307JackpotElementDataCalculator(ISlotStateProvider slotStateProvider, IStartGameResponseProvider startGameResponseProvider,
                                                   IResponseProvider<SpinResponse> responseProvider,
                                                   IJackpotTypeToIdMappingConfig toIdMappingConfig, IBetManagerProvider betManagerProvider,
                                                   IConditionProvider conditionProvider, NamedJackpot type,
                                                   string checkpointType = "COLLECT_JACKPOT_PRIZE_TO_WIN_BET_AMOUNT")
        {
            _slotStateProvider = slotStateProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
            _toIdMappingConfig = toIdMappingConfig;
            _betManagerProvider = betManagerProvider;
            _checkpointType = checkpointType;
            Type = type;
            _averageBetCondition = conditionProvider.GetCondition<ICondition>(nameof(Slot307Condition.IsSuperFreeSpinsMode));
        }

        public NamedJackpot Type { get; }

        protected SpinResponse StartResponse => _startGameResponseProvider.Response.SpinResponse;

        /// <summary>
        /// Falls back to the start-game spin response until a current spin response exists.
        /// </summary>
        protected SpinResponse LastResponse => _responseProvider.Current ?? _startGameResponseProvider.Response.SpinResponse;

        public JackpotItemData GetData()
        {
            var               id                         = _toIdMappingConfig.TypeToIdMapping[Type];
            if (!StartResponse.TryGetProgressiveState(id, out ProgressiveState startProgressiveState))
                return new JackpotItemData(0);
            // The multiplier is always read from the start response, so later spin responses never
            // change it; only the prize pool follows them.
            double            totalBetMultiplierStart    = startProgressiveState.GetTotalBetMultiplier(_checkpointType);
            long              betValue                   = _betManagerProvider.BetManager.FeatureValue;

            if (_slotStateProvider.IsFreespins && _averageBetCondition.IsSatisfied())
                betValue = (long)Math.Floor(LastResponse.GetAverageBet());

            if (!LastResponse.TryGetProgressiveState(id, out ProgressiveState lastProgressiveState))
                lastProgressiveState = startProgressiveState;

            // With a bet of 1000, a multiplier of 2.5 and a pool of 123.7, this gives floor(2500 +
            // 123.7) = 2623.
            return new JackpotItemData((long)Math.Floor(betValue * totalBetMultiplierStart + lastProgressiveState.coinsPrizePool));
        }
    }
}
