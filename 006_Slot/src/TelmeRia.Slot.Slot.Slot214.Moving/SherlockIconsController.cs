/*
 * Drives 30 icon nodes under one holder node by posting state machine events whose names come from
 * an IMovableIconsNameConvention. Initialize must run first: it finds the holder, fills the icon
 * list by formatting each index into the icon pattern, and caches the sound node. Every other
 * method indexes that list by board position.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot182.Bugs;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot214.Moving {
	internal class SherlockIconsController : IMovableIconsController {
		private readonly ContainerNode _scene;
		private ControlNode _iconSound;
		protected readonly IMovableIconsNameConvention NameConvention;
		protected IList<ControlNode> Icons = new List<ControlNode>();

		public SherlockIconsController(ContainerNode scene, IMovableIconsNameConvention nameConvention) {
			_scene = scene;
			NameConvention = nameConvention;
		}

		public void Initialize() {
			var holder = _scene.FindById(NameConvention.IconsHolderId);
			Icons.Clear();
			// The list is cleared first, so calling Initialize again does not grow it past 30
			// entries for positions 0 to 29.
			for (int icon = 0; icon < 30; icon++) {
				Icons.Add(holder.FindById<ControlNode>(string.Format(NameConvention.IconPattern, icon)));
			}

			_iconSound = holder.FindById<ControlNode>(NameConvention.IconSoundId);
		}

		public void ShowIconsOnPosition(IList<int> positions) {
			foreach (int pos in positions) {
				Icons[pos].PostStateMachineEvent(NameConvention.ActiveIconStateId);
			}
		}

		public void HideIconOnPosition(int position) {
			var icon = Icons[position];
			// A null entry is skipped here, so hiding all 30 positions does not fail on a missing
			// node; the Show methods have no such check.
			if (icon == null) {
				return;
			}

			icon.PostStateMachineEvent(NameConvention.InactiveIconStateId);
		}

		public void ShowMoveAnimation(int position) {
			Icons[position].PostStateMachineEvent(NameConvention.IconMoveAnimationId);
		}

		public void ShowChangeAnimation(ReplaceableIcon icon) {
			Icons[icon.Position].PostStateMachineEvent(NameConvention.ChangeAnimationId);
		}

		public virtual void ShowLeaveAnimation(IList<int> positions) {
			foreach (int pos in positions) {
				// pos % 10 gives the column, and only columns 0 and 5 get the leave animation. For
				// example, position 15 gives 5 and animates, while position 13 gives 3 and does
				// not.
				int colId = pos % 10;
				if (colId == 0 || colId == 5) {
					Icons[pos].PostStateMachineEvent(NameConvention.LeaveAnimationId);
				}
			}
		}
		
		public void ShowAdditionalAnimation(IList<int> positions) {
			// do nothing
		}

		public void StopMoveAnimations() {
			// do nothing
		}

		public Task PlayChangeSoundAsync() {
			// Returns the task of posting "play" to the sound node cached by Initialize.
			return _iconSound.PostStateMachineEventAsync("play");
		}
	}
}
