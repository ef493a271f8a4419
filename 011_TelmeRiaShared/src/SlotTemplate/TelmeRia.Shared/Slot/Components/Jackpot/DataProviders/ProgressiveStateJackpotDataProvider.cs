namespace TelmeRia.Shared.Slot.Components.Jackpot.DataProviders
{
    using System;
    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Managers;
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using TelmeRia.Slot;
    using Slots.Common;
    using Slots.Common.API.Model.Machine;
    using BetEvents = TelmeRia.Slot.Events.BetEvents;

    /// <summary>
    /// A jackpot the server keeps as a progressive state (the state with the jackpot's id): its multiplier is the value of the
    /// named checkpoint, its prize pool the state's; after the spins the update condition lets through it is read again
    /// (Refresh: a slot that tells the win its own way keeps this), and when the win condition holds for the state the jackpot
    /// is won (at what the state tells: the pool won).
    /// </summary>
    public class ProgressiveStateJackpotDataProvider : JackpotItemDataProviderBase
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly SpinResponse _startResponse;
        private readonly ICondition<SpinResponse, int> _isUpdateAllowed;
        private readonly string _multiplierCheckpointType;

        protected readonly GameFeatureManager BetManager;
        protected readonly ICondition<ProgressiveState> WinCondition;

        public ProgressiveStateJackpotDataProvider(IJackpotItem item, IEventAggregator eventAggregator,
            IResponseProvider<SpinResponse> responseProvider, SpinResponse startResponse, GameFeatureManager betManager,
            ICondition<SpinResponse, int> isUpdateAllowed, ICondition<ProgressiveState> winCondition, string multiplierCheckpointType)
            : base(item, eventAggregator)
        {
            _responseProvider = responseProvider;
            _startResponse = startResponse;
            BetManager = betManager;
            _isUpdateAllowed = isUpdateAllowed;
            WinCondition = winCondition;
            _multiplierCheckpointType = multiplierCheckpointType;
        }

        protected SpinResponse LastResponse => _responseProvider.Current ?? _startResponse;

        protected virtual long BetValue => BetManager.TotalFeatureValue;

        public override void Initialize()
        {
            Recalculate(_startResponse);
        }

        protected override bool CanUpdate()
        {
            return _isUpdateAllowed.IsSatisfied(LastResponse, JackpotItem.Id);
        }

        protected override void Refresh()
        {
            Recalculate(LastResponse);
        }

        protected override void UpdateItem()
        {
            if (LastResponse != null && LastResponse.TryGetProgressiveState(JackpotItem.Id, out var state) && WinCondition.IsSatisfied(state))
            {
                JackpotItem.TriggerWin();
            }
        }

        public override void Handle(BetEvents.BetChanged message)
        {
            JackpotItem.Recalculate(BetValue);
        }

        private ProgressiveState Recalculate(SpinResponse response)
        {
            if (response == null || !response.TryGetProgressiveState(JackpotItem.Id, out var state))
            {
                return null;
            }

            JackpotItem.Recalculate(state.GetTotalBetMultiplier(_multiplierCheckpointType), Convert.ToInt64(state.coinsPrizePool), BetValue);
            return state;
        }
    }
}
