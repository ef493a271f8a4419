/*
 * Walking wild setup for the feature_holders scene node, using the free spins inactivity detector
 * and the Collide icon for collisions.
 */
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot214.Moving {
	internal class Slot214WalkingWildFreeSpinsComponent : Slot214WalkingWildComponentBase {
		public Slot214WalkingWildFreeSpinsComponent(int moveToCollideDelay) : base("feature_holders", new FreeSpinsInactivityEngineDetector(), (int)Slot214.SlotIcons.Collide, moveToCollideDelay) { }
	}
}
