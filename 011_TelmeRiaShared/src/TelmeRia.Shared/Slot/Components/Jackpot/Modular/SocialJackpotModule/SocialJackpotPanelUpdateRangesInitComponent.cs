namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule
{
    using TelmeRia.Slot.Components;
    using Slots.Common.API.Model.SocialJackpot;
    using Slots.Common.Machines.SocialJackpot.Ticker;

    /// <summary>
    /// The social jackpot of the panel starts ticking once its pools' bet ranges are known: at once when they are,
    /// else at the first bet range update.
    /// </summary>
    public class SocialJackpotPanelUpdateRangesInitComponent : SlotComponent
    {
        private readonly ISocialJackpotDataProvider _dataProvider;
        private readonly ISocialJackpotTicker _ticker;
        private bool _started;

        public SocialJackpotPanelUpdateRangesInitComponent(ISocialJackpotDataProvider dataProvider, ISocialJackpotTicker ticker)
        {
            _dataProvider = dataProvider;
            _ticker = ticker;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _dataProvider.BetRangeUpdate += OnBetRangeUpdate;
            OnBetRangeUpdate();
        }

        public override void Unsubscribe()
        {
            _dataProvider.BetRangeUpdate -= OnBetRangeUpdate;
            base.Unsubscribe();
        }

        private void OnBetRangeUpdate()
        {
            if (_started || !_dataProvider.IsEnabled || !_dataProvider.IsBetRangesValid)
            {
                return;
            }

            _started = true;
            _ticker.Start();
        }
    }
}
