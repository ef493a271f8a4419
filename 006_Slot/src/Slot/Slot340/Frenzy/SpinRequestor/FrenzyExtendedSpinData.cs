/*
 * Extra spin request data carrying the slot mode id for frenzy spins.
 */
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.SpinRequestor {
	public class FrenzyExtendedSpinData : IExtendedSpinData {
		public int slotModeId { get; set; }
	}
}
