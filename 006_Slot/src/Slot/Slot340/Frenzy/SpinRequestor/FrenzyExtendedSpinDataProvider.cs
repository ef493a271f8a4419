/*
 * Builds the extended spin data for frenzy spins, creating a new FrenzyExtendedSpinData on each
 * call with the slot mode id read from the frenzy config at that moment.
 */
using TelmeRia.Shared.Slot.SpinRequestor.Spin;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Config;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.SpinRequestor {
	public class FrenzyExtendedSpinDataProvider : IExtendedSpinDataProvider {
		private readonly IFrenzyConfig _frenzyConfig;
		
		public FrenzyExtendedSpinDataProvider(IFrenzyConfig frenzyConfig) {
			_frenzyConfig = frenzyConfig;
		}

		public IExtendedSpinData GetData() {
			return new FrenzyExtendedSpinData() {
				slotModeId = _frenzyConfig.SlotModeId
			};
		}
	}
}
