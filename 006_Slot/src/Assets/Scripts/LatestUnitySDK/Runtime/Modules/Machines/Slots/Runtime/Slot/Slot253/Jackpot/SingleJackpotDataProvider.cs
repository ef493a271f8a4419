/*
 * Keeps one jackpot panel item in step with the server's progressive state for its id. Initialize
 * reads the start response. UpdateItem reads the latest spin response, or the start response
 * before any spin. Both recalculate the item from the bet multiplier, the coin prize pool and the
 * current total bet, and UpdateItem also fires a win when IsWin holds. If the response has no
 * state for the id, both methods return without touching the item. The multiplier is always read
 * from the start response, under the checkpoint named by MultiplierCheckpointName.
 */
namespace TelmeRia.Slot.Slot.Slot253.Jackpot
{
    using System;
    using System.Linq;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Managers;
    using TelmeRia.Shared.Slot.Components.Jackpot.DataProviders;
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using Slots.Common;
    using Slots.Common.API.Model.Machine;

    public class SingleJackpotDataProvider : JackpotItemDataProviderBase
    {
        private readonly SpinResponse                           _startResponse;
        private readonly GameFeatureManager                     _betManager;
        protected readonly IResponseProvider<SpinResponse>? _spinResponse;
        /// <summary>
        /// Current is null until a spin has answered, so the start response stands in until then.
        /// </summary>
        private          SpinResponse                           LastResponse => _spinResponse.Current ?? _startResponse;
        private          long                                   TotalBet => _betManager.TotalFeatureValue;

        /// <summary>
        /// Subclasses can override this to read the multiplier from another checkpoint.
        /// </summary>
        protected virtual string MultiplierCheckpointName => "COLLECT_JACKPOT_PRIZE_TO_WIN_AMOUNT";

        public SingleJackpotDataProvider(
            IJackpotItem item,
            IEventAggregator? eventAggregator,
            SpinResponse startResponse,
            IResponseProvider<SpinResponse>? spinResponse,
            GameFeatureManager betManager) : base(
            item,
            eventAggregator)
        {
            _betManager    = betManager;
            _spinResponse  = spinResponse;
            _startResponse = startResponse;
        }

        public override void Initialize()
        {
            if (!_startResponse.TryGetProgressiveState(JackpotItem.Id, out var state))
            {
                return;
            }

            JackpotItem.Recalculate(
                GetTotalBetMultiplier(JackpotItem.Id),
                Convert.ToInt64(state.coinsPrizePool),
                TotalBet);
        }

        protected override void UpdateItem()
        {
            if (!LastResponse.TryGetProgressiveState(JackpotItem.Id, out var state))
            {
                return;
            }

            JackpotItem.Recalculate(
                GetTotalBetMultiplier(JackpotItem.Id),
                Convert.ToInt64(state.coinsPrizePool),
                TotalBet);

            // The item is recalculated first, so it already holds the new pool when the win is
            // triggered.
            if (IsWin(state))
            {
                JackpotItem.TriggerWin();
            }
        }

        protected virtual bool IsWin(ProgressiveState state)
        {
            return state.IsFilled();
        }

        private double GetTotalBetMultiplier(int jackpotId)
        {
            // Single throws when the start response has no state, or more than one, with this id.
            // Because the lookup uses the start response, the multiplier does not follow later
            // spins.
            return _startResponse.GetProgressiveStates().Single(x => x.id == jackpotId).GetTotalBetMultiplier(MultiplierCheckpointName);
        }

        protected override bool CanUpdate()
        {
            // Updates are never held back.
            return true;
        }
    }
}
