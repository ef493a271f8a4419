/*
 * Plays the panel's rise or fall animation when a bet change moves the current pool index up or
 * down. The component keeps the last known pool index as a baseline. Subscribe sets that baseline
 * at once, and each bet range update sets it again, or clears it while the feature is disabled or
 * its ranges are invalid. Each BetChanged compares the new index with the baseline and then stores
 * the new index.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule
{
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.ChangeValue;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic;
    using TelmeRia.Slot.Components;
    using TelmeRia.Slot.Events.BetEvents;
    using Slots.Common;
    using Slots.Common.API.Model.SocialJackpot;

    /// <summary>When the bet moves the social jackpot to a higher or a lower pool, the panel plays the rise or the fall.</summary>
    public class SocialJackpotBetUpdateComponent : SlotComponent, IListener<BetChanged>
    {
        private readonly ISocialJackpotItemChangeValueController _changeValueController;
        private readonly ISocialJackpotDataProvider _dataProvider;
        private readonly ISocialJackpotMaxBetLogicProvider _maxBetLogicProvider;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Null means there is no baseline yet, so the next valid bet change only records its index
        /// and plays nothing.
        /// </summary>
        private int? _poolIndex;

        public SocialJackpotBetUpdateComponent(ISocialJackpotItemChangeValueController changeValueController, ISocialJackpotDataProvider dataProvider,
            ISocialJackpotMaxBetLogicProvider maxBetLogicProvider, IEventAggregator eventAggregator)
        {
            _changeValueController = changeValueController;
            _dataProvider = dataProvider;
            _maxBetLogicProvider = maxBetLogicProvider;
            _eventAggregator = eventAggregator;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
            _dataProvider.BetRangeUpdate += OnBetRangeUpdate;
            // Called at once so the baseline is set when the ranges are already valid, without
            // waiting for the first update.
            OnBetRangeUpdate();
        }

        public override void Unsubscribe()
        {
            _dataProvider.BetRangeUpdate -= OnBetRangeUpdate;
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public void Handle(BetChanged message)
        {
            // While updates are not allowed, the stored baseline is left as it is rather than
            // cleared.
            if (!CanUpdate())
            {
                return;
            }

            var poolIndex = _maxBetLogicProvider.CurrentPoolIndex;
            // With a baseline of 1, a move to pool 2 calls Increase and a move to pool 0 calls
            // Decrease. Staying in the same pool plays nothing.
            if (_poolIndex.HasValue && poolIndex > _poolIndex.Value)
            {
                _changeValueController.Increase();
            }
            else if (_poolIndex.HasValue && poolIndex < _poolIndex.Value)
            {
                _changeValueController.Decrease();
            }

            _poolIndex = poolIndex;
        }

        private void OnBetRangeUpdate()
        {
            // Resetting to null here means a change of ranges never animates against an index that
            // was taken under the old ranges.
            _poolIndex = CanUpdate() ? _maxBetLogicProvider.CurrentPoolIndex : (int?)null;
        }

        private bool CanUpdate()
        {
            return _dataProvider.IsEnabled && _dataProvider.IsBetRangesValid;
        }
    }
}
