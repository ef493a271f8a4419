/*
 * Narrows the base fast spin data provider: the feature counts as enabled only when the base
 * enabled flag and the FAST_SPIN feature check are both true.
 */
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using Slots.Common;
using Slots.Common.FastSpin.Configuration;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Slot.Slot409.FastSpin;

public class Slot409FastSpinDataProvider : FastSpinDataProvider
{
    private readonly IFeaturesChecker _featuresChecker;

    public Slot409FastSpinDataProvider(
        ISlotSharedDataStorage sharedDataStorage,
        IEventAggregator eventAggregator,
        IFeaturesChecker featuresChecker,
        ICurrentSlotIdStorage currentSlotIdStorage, 
        IFastSpinConfigurationProvider configurationProvider) 
        : base(
            sharedDataStorage,
            eventAggregator,
            featuresChecker,
            currentSlotIdStorage, 
            configurationProvider)
    {
        _featuresChecker = featuresChecker;
    }

    /// <summary>
    /// Evaluated on every read. For example, a true base flag with the feature off gives false, and
    /// turning the feature on later flips the result without any reset.
    /// </summary>
    public override bool IsFastSpinFeatureEnabled => CheckFastSpinSegment();

    private bool CheckFastSpinSegment()
    {
        return _isFastSpinEnabled && _featuresChecker.IsEnabled(FeatureType.Feature_FAST_SPIN);
    }
}
