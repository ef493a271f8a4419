/*
 * Narrows the shared fast-spin data provider so that fast spin counts as enabled only when both
 * the inherited flag is set and the FastSpinFeatureEnabled feature is on.
 */
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using Slots.Common;
using Slots.Common.FastSpin.Configuration;
using Slots.Common.FeatureChecker;
using FeatureType = Slots.Common.FeatureChecker.FeatureType;

namespace TelmeRia.Slot.Slot.Slot411.FastSpin
{
    public class Slot411FastSpinDataProvider : FastSpinDataProvider
    {
        private readonly IFeaturesChecker _featuresChecker;
        public Slot411FastSpinDataProvider(
            ISlotSharedDataStorage sharedDataStorage,
            IEventAggregator eventAggregator,
            IFeaturesChecker featuresChecker,
            ICurrentSlotIdStorage currentSlotIdStorage,
            IFastSpinConfigurationProvider configurationProvider)
            : base(sharedDataStorage, eventAggregator, featuresChecker, currentSlotIdStorage, configurationProvider)
        {
            _featuresChecker = featuresChecker;
        }

        /// <summary>
        /// Recomputed on each read, so a change to either input shows up on the next check.
        /// </summary>
        public override bool IsFastSpinFeatureEnabled => CheckFastSpinSegment();

        private bool CheckFastSpinSegment()
        {
            // Both must be true; when the inherited flag is false, the feature check is not
            // evaluated.
            return _isFastSpinEnabled && _featuresChecker.IsEnabled(FeatureType.FastSpinFeatureEnabled);
        }
    }
}
