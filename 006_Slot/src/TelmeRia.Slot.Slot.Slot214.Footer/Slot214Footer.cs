/*
 * Extends the Slot205 footer so the win display can be set to zero during free spins, and so an
 * ordinary win reset is skipped while a respin is running.
 */
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slot = TelmeRia.Slot.Slot;

namespace TelmeRia.Slot.Slot.Slot214.Footer {
	internal class Slot214Footer : Slot205.Footer.Slot205Footer {
		public Slot214Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker) { }

		public void ResetWinOnFreeSpins() {
			SlotFooter.WinText.TextRenderer.Text = "0";
		}

		public override void ResetWin() {
			if (!_isInReSpin) {
				base.ResetWin();
			}
		}
	}
}
