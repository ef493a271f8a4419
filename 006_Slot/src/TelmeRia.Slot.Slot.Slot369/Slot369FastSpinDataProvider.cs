/*
 * Narrows the base fast-spin flag. The feature counts as enabled only when the base
 * _isFastSpinEnabled field is true and the feature checker also enables FAST_SPIN_FREE_SKU.
 */
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using Slots.Common;
using Slots.Common.FastSpin.Configuration;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Slot.Slot369
{
    public class Slot369FastSpinDataProvider : FastSpinDataProvider
    {
        private readonly IFeaturesChecker _featuresChecker;
        
        public Slot369FastSpinDataProvider(ISlotSharedDataStorage sharedDataStorage, IEventAggregator eventAggregator, 
            IFeaturesChecker featuresChecker, ICurrentSlotIdStorage currentSlotIdStorage, IFastSpinConfigurationProvider configurationProvider) 
            : base(sharedDataStorage, eventAggregator, featuresChecker, currentSlotIdStorage, configurationProvider)
        {
            _featuresChecker = featuresChecker;
        }

        /// <summary>
        /// The value is recomputed on every read, so a later change to either source takes effect
        /// at once.
        /// </summary>
        public override bool IsFastSpinFeatureEnabled => CheckFastSpinSegment();

        private bool CheckFastSpinSegment()
        {
            // Short-circuiting skips the feature checker when the base flag is false.
            return _isFastSpinEnabled && _featuresChecker.IsEnabled(FeatureType.FAST_SPIN_FREE_SKU);
        }
    }
}
