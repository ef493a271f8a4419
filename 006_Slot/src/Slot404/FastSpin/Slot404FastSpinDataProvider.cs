/*
 * Fast-spin data provider for Slot404 that narrows the base enabled flag with the FastSpin404
 * feature switch.
 */
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using Slots.Common;
using Slots.Common.FastSpin.Configuration;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Slot.Slot404.FastSpin
{
    public class Slot404FastSpinDataProvider : FastSpinDataProvider
    {
        private readonly IFeaturesChecker _featuresChecker;
        /// <summary>
        /// This is computed on each read, so it follows changes to either input without caching.
        /// </summary>
        public override bool IsFastSpinFeatureEnabled => CheckFastSpinSegment();

        public Slot404FastSpinDataProvider(
            ISlotSharedDataStorage sharedDataStorage, 
            IEventAggregator eventAggregator, 
            IFeaturesChecker featuresChecker,
            ICurrentSlotIdStorage currentSlotIdStorage, 
            IFastSpinConfigurationProvider configurationProvider)
            : base(sharedDataStorage, eventAggregator, featuresChecker, currentSlotIdStorage, configurationProvider)
        {
            _featuresChecker = featuresChecker;
        }

        private bool CheckFastSpinSegment()
        {
            // Both must hold. For example, _isFastSpinEnabled = true with FastSpin404 disabled
            // reports false.
            return _isFastSpinEnabled 
                   && _featuresChecker.IsEnabled(FeatureType.FastSpin404);
        } 
    }
}
