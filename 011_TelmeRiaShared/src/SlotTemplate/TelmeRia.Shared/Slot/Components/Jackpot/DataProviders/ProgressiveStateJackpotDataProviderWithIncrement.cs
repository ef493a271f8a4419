namespace TelmeRia.Shared.Slot.Components.Jackpot.DataProviders
{
    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Managers;
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using Slots.Common;
    using Slots.Common.API.Model.Machine;

    /// <summary>
    /// A progressive state jackpot whose shown prize only grows (increments) between wins: a refresh that reads a
    /// smaller prize pool than the one shown keeps the shown one, unless the jackpot was won since (then the pool
    /// starts again from what the server tells). Written from Slot310JackpotDataProviderComponent's call; that the
    /// increment means this is a guess from the name.
    /// </summary>
    public class ProgressiveStateJackpotDataProviderWithIncrement : ProgressiveStateJackpotDataProvider
    {
        private bool _won;

        public ProgressiveStateJackpotDataProviderWithIncrement(IJackpotItem item, IEventAggregator eventAggregator,
            IResponseProvider<SpinResponse> responseProvider, SpinResponse startResponse, GameFeatureManager betManager,
            ICondition<SpinResponse, int> isUpdateAllowed, ICondition<ProgressiveState> winCondition, string multiplierCheckpointType)
            : base(item, eventAggregator, responseProvider, startResponse, betManager, isUpdateAllowed, winCondition, multiplierCheckpointType)
        {
            JackpotItem.Won += OnWon;
        }

        protected override void Refresh()
        {
            var shownPrizePool = JackpotItem.PrizePool;
            base.Refresh();
            if (!_won && JackpotItem.PrizePool < shownPrizePool)
            {
                JackpotItem.Recalculate(JackpotItem.Multiplier, shownPrizePool, JackpotItem.TotalBet);
            }

            _won = false;
        }

        private void OnWon(IJackpotItem item)
        {
            _won = true;
        }

        public override void Dispose()
        {
            JackpotItem.Won -= OnWon;
            base.Dispose();
        }
    }
}
