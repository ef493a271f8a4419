/*
 * Keeps the background from switching during a featured spin that follows a scatter on the last
 * spin. A PrepareForFeatureSpin message with IsScatterOnLastSpin set raises a flag. While the flag
 * is up, ShowRegularBackground does nothing. The next ChangeBackground call lowers the flag
 * instead of switching the background. The listener is added in Subscribe and removed in
 * Unsubscribe, beside the base subscription.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot167.SlotSwitch
{
    internal class Slot167CustomFreeSpinsBgComponent : CustomBackgroundComponent, IListener<Slot167Events.PrepareForFeatureSpin>
    {
        private readonly IEventAggregator _eventAggregator;
        private bool _isNextSpinFeatured;

        public Slot167CustomFreeSpinsBgComponent(IEventAggregator eventAggregator, string backgroundId, string regularBackgroundg = "default", string freeSpinBackground = "fs")
            : base(backgroundId, regularBackgroundg, freeSpinBackground)
        {
            _eventAggregator = eventAggregator;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        /// <summary>
        /// One ChangeBackground call uses up the flag: it skips the base switch and resets the
        /// flag, so the response after it switches the background normally.
        /// </summary>
        protected override void ChangeBackground(SpinResponse current, SpinResponse previous)
        {
            if (_isNextSpinFeatured)
            {
                _isNextSpinFeatured = false;
            }
            else
            {
                base.ChangeBackground(current, previous);
            }
        }

        protected override void ShowRegularBackground()
        {
            if (!_isNextSpinFeatured)
            {
                base.ShowRegularBackground();
            }
        }

        public void Handle(Slot167Events.PrepareForFeatureSpin message)
        {
            if (message.IsScatterOnLastSpin)
            {
                _isNextSpinFeatured = true;
            }
        }
    }
}
