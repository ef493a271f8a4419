/*
 * Finds a locker node by id and posts lock_{id} to lock it (lock_3 for id 3), or posts default to
 * unlock it.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot214.Moving {
	internal class Slot214LockContrloller {
		private readonly ControlNode _locker;

		public Slot214LockContrloller(ContainerNode scene, string lockerId) {
			_locker = scene.FindById<ControlNode>(lockerId);
		}

		public void LockSlot(int id) {
			_locker.PostStateMachineEvent($"lock_{id}");
		}

		public void UnlockSlot() {
			_locker.PostStateMachineEvent("default");
		}
	}
}
