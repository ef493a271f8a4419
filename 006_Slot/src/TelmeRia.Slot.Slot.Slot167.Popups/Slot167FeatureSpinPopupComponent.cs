/*
 * Shows the "freespins_image" popup at the start of the run that follows a PrepareForFeatureSpin
 * message. The message only sets a flag. Run consumes the flag, holding a reference on the awaiter
 * while the popup plays.
 */
namespace TelmeRia.Slot.Slot.Slot167.Popups {
    using TelmeRia.Core;
    using TelmeRia.Slot.Components;
    using TelmeRia.Slot.Scene;

    using Slots.Common;



    class Slot167FeatureSpinPopupComponent
        : Slot167BaseFreeSpinsPopupComponent,
          IRunnerComponent,
          IListener<Slot167Events.PrepareForFeatureSpin>
    {
        private readonly IEventAggregator _eventAggregator;
        private bool _isNextSpinFeatured;

        protected override string PopupSceneObjectName => "freespins_image";


        public Slot167FeatureSpinPopupComponent(IEventAggregator eventAggregator, ISlotSceneProvider slotSceneProvider)
            : base(slotSceneProvider)
        {
            _eventAggregator = eventAggregator;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Listening begins at Subscribe and ends at Unsubscribe, so flags are set only while
            // subscribed.
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public async void Run(Awaiter<bool> awaiter)
        {
            if (_isNextSpinFeatured) {
                // AddRef before the await and Release after it bracket the popup's playback on the
                // awaiter.
                awaiter.AddRef();
                await ShowPopupAsync();
                awaiter.Release();
                // Cleared only after the popup has finished, so one message shows it once.
                _isNextSpinFeatured = false;
            }
        }

        public void Handle(Slot167Events.PrepareForFeatureSpin message)
        {
            _isNextSpinFeatured = true;
        }
    }
}
