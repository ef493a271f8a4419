/*
 * Narrows the base fast-spin data provider so the feature counts as enabled only when the base's
 * _isFastSpinEnabled flag is set and the feature checker also reports FastSpinSegment3 as enabled.
 */
using Slots.Common.FeatureChecker;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.SharedServices;
using Slots.Common;
using Slots.Common.FastSpin.Configuration;

namespace TelmeRia.Slot.Slot.Slot390.FastSpin
{
  public class Slot390FastSpinDataProvider : FastSpinDataProvider
  {
    private readonly IFeaturesChecker _featuresChecker;
    public Slot390FastSpinDataProvider(ISlotSharedDataStorage sharedDataStorage, IEventAggregator eventAggregator,
      IFeaturesChecker featuresChecker, ICurrentSlotIdStorage currentSlotIdStorage,
      IFastSpinConfigurationProvider configurationProvider) : base(sharedDataStorage, eventAggregator,
      featuresChecker, currentSlotIdStorage, configurationProvider)
    {
      _featuresChecker = featuresChecker;
    }
    
    /// <summary>
    /// Evaluated on every read, so a change to either condition is reflected immediately.
    /// </summary>
    public override bool IsFastSpinFeatureEnabled => CheckFastSpinSegment();

    private bool CheckFastSpinSegment()
    {
      return _isFastSpinEnabled && _featuresChecker.IsEnabled(FeatureType.FastSpinSegment3);
    }
  }
}
