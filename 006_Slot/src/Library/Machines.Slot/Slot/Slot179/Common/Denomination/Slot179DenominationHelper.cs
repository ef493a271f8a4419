/*
 * Makes the shared denomination logic treat the feature as active for every spin response,
 * whatever it contains.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.Denomination;

namespace TelmeRia.Slot.Slot.Slot179
{
	internal class Slot179DenominationHelper : DenominationHelper
	{
		protected override bool IsDenominationFeatureActive(SpinResponse result)
		{
			return true;
		}

		public Slot179DenominationHelper() : base(3)
		{

		}
	}
}
