/*
 * Satisfied when the response is not null and FindIcons finds any of the icon ids 2, 15 or 13.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot214.Moving {
	public class Slot214WalkingWildCondition : ICondition<SpinResponse> {
		public bool IsSatisfied(SpinResponse response) {
			return response != null && response.FindIcons(2, 15, 13).Any();
		}
	}
}
