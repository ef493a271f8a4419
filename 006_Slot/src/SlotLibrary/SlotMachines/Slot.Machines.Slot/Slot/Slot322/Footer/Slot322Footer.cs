/*
 * A footer without lines that enters free-spin mode only when the "IsFreeSpins" condition also
 * holds at the moment of the call. The condition is resolved once in the constructor and checked
 * on each call.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot322.Footer
{
	internal class Slot322Footer : FooterWithTotalWinWithoutLines
	{
		private readonly ICondition _isFreeSpins;

		public Slot322Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IConditionProvider conditionProvider, IFaceliftFeatureChecker faceliftFeatureChecker)
			: base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
		{
			_isFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
		}

		public override void SetFreeSpinMode(bool enable)
		{
			var isSatisfied = _isFreeSpins.IsSatisfied();
			// Turning the mode off always passes through unchanged. Turning it on needs both flags
			// to be true.
			base.SetFreeSpinMode(enable & isSatisfied);
		}
	}
}
