/*
 * Tracks whether fast spin is switched on and mirrors that state into shared slot storage. It
 * subscribes to the event aggregator in its constructor and changes its flag on spin-click,
 * stop-click and disable events. Each handler stores the combined value, which also needs the
 * FastSpinFeatureEnabled feature check, under the key "IsFastSpinFeatureEnabled". Dispose
 * unsubscribes it.
 */
using System;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot.FastSpin.Events;
using Slots.Common;
using Slots.Common.FastSpin.Configuration;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Shared.Slot.FastSpin.Provider
{
    public class FastSpinDataProvider : IDisposable
        , IListener<FastSpinEvents.SpinButtonClicked>
        , IListener<FastSpinEvents.StopButtonClicked>
        , IListener<FastSpinEvents.Disable>
    {
        private readonly ISlotSharedDataStorage _sharedDataStorage;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFeaturesChecker _featuresChecker;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly IFastSpinConfigurationProvider _configurationProvider;

        /// <summary>
        /// This is the raw toggle that the handlers set. The public property adds the feature check
        /// on top of it.
        /// </summary>
        protected bool _isFastSpinEnabled;
        /// <summary>
        /// Both conditions must hold. For example, after a spin click with the feature flag off,
        /// the result is false, and false is what gets stored.
        /// </summary>
        public virtual bool IsFastSpinFeatureEnabled => _isFastSpinEnabled && _featuresChecker.IsEnabled(FeatureType.FastSpinFeatureEnabled);
        /// <summary>
        /// The multiplier is looked up again on each read, for whichever slot id is current at that
        /// moment, so it follows slot changes.
        /// </summary>
        public int TimeScale => _configurationProvider.GetFastSpinConfig(_currentSlotIdStorage.CurrentSlotId).SpinSpeedMultiplier;

        public FastSpinDataProvider(
            ISlotSharedDataStorage sharedDataStorage,
            IEventAggregator eventAggregator,
            IFeaturesChecker featuresChecker,
            ICurrentSlotIdStorage currentSlotIdStorage,
            IFastSpinConfigurationProvider configurationProvider)
        {
            _sharedDataStorage = sharedDataStorage;
            _eventAggregator = eventAggregator;
            _featuresChecker = featuresChecker;
            _currentSlotIdStorage = currentSlotIdStorage;
            _configurationProvider = configurationProvider;

            // With the modules' per-scope registration, Autofac disposes the provider together
            // with its scope, and that removes this listener.
            _eventAggregator.AddListener(this);
        }

        public void Handle(FastSpinEvents.SpinButtonClicked message)
        {
            _isFastSpinEnabled = true;
            // nameof makes the storage key the literal "IsFastSpinFeatureEnabled", so renaming the
            // property changes the key that readers depend on.
            _sharedDataStorage.Set(nameof(IsFastSpinFeatureEnabled), IsFastSpinFeatureEnabled);
        }

        public void Handle(FastSpinEvents.StopButtonClicked message)
        {
            _isFastSpinEnabled = false;
            _sharedDataStorage.Set(nameof(IsFastSpinFeatureEnabled), IsFastSpinFeatureEnabled);
        }

        /// <summary>
        /// This has the same effect as a stop click, but other code can send it without going
        /// through the button.
        /// </summary>
        public void Handle(FastSpinEvents.Disable message)
        {
            _isFastSpinEnabled = false;
            _sharedDataStorage.Set(nameof(IsFastSpinFeatureEnabled), IsFastSpinFeatureEnabled);
        }

        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
        }
    }
}
