
/*
 * Walking wild setup bound to the feature_holders_fs scene node, the Sherlock spins activity
 * detector and the CollideSherlockSpins collide icon.
 */
namespace TelmeRia.Slot.Slot.Slot214.Moving {
	internal class Slot214SherlokWalkingWildComponent : Slot214WalkingWildComponentBase {
		public Slot214SherlokWalkingWildComponent(int moveToCollideDelay) : base("feature_holders_fs", new Slot214SherlockSpinsActivityDetector(), (int)Slot214.SlotIcons.CollideSherlockSpins, moveToCollideDelay) { }
	}
}
