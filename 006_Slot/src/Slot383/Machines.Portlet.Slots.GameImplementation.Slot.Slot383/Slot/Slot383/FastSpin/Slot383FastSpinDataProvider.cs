/*
 * Narrows the base fast-spin data provider so that fast spin counts as enabled only when the base
 * _isFastSpinEnabled flag is set and the FastSpinSegment feature is on. The check is evaluated on
 * every property read.
 */
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using Slots.Common;
using Slots.Common.FastSpin.Configuration;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Slot.Slot383.FastSpin
{
	public class Slot383FastSpinDataProvider : FastSpinDataProvider
	{
		private readonly IFeaturesChecker _featuresChecker;

		public Slot383FastSpinDataProvider(ISlotSharedDataStorage sharedDataStorage, IEventAggregator eventAggregator,
			IFeaturesChecker featuresChecker,
			ICurrentSlotIdStorage currentSlotIdStorage, IFastSpinConfigurationProvider configurationProvider)
			: base(sharedDataStorage, eventAggregator, featuresChecker, currentSlotIdStorage, configurationProvider)
		{
			_featuresChecker = featuresChecker;
		}

		public override bool IsFastSpinFeatureEnabled => CheckFastSpinSegment();

		/// <summary>
		/// Both must hold, so with the segment feature off, fast spin reads as disabled whatever
		/// the base flag says.
		/// </summary>
		private bool CheckFastSpinSegment() => _isFastSpinEnabled &&
		                                       _featuresChecker.IsEnabled(FeatureType.FastSpinSegment);
	}
}
