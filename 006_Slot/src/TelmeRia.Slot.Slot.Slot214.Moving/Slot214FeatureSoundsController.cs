/*
 * Wraps the scene's sound_feature node, found once in the constructor, and plays the respin start,
 * collision and move sounds by posting the matching state machine event to it.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot214.Moving {
	internal class Slot214FeatureSoundsController {
		private readonly AbstractNode _soundObject;

		public Slot214FeatureSoundsController(AbstractNode scene) {
			_soundObject = scene.FindById<AbstractNode>("sound_feature");
		}

		public void PlayFeatureStartSound() {
			_soundObject.PostStateMachineEvent("respin_start");
		}

		public void PlayCollisionSound() {
			_soundObject.PostStateMachineEvent("collision");
		}

		public void PlayMoveSound() {
			_soundObject.PostStateMachineEvent("move");
		}
	}
}
