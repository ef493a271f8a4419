/*
 * Wraps a fly icon loaded from a resource path formatted with the icon id. It switches the icon's
 * jackpot look by posting "show_{id}" to its state machine.
 */
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources.Slot;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot286.JackpotProgression
{
	[DynamicSlotResource("slot/stickyicons/icon_{0}.object")]
	public class IconFlyUiControl : UiControl
	{
		private const string ShowStateId = "show_{0}";

		[PublicAPI]
		public AbstractNode Node => this;

		public IconFlyUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		public Task SetJackpotIdAsync(int id, CancellationToken token)
		{
			return _sceneObject.PostStateMachineEventAsync(string.Format(ShowStateId, id), token);
		}

		/// <summary>
		/// A non-awaited variant, used inside the fly controller's timed action sequence.
		/// </summary>
		public void SetJackpotId(int id)
		{
			_sceneObject.PostStateMachineEvent(string.Format(ShowStateId, id));
		}
	}
}
