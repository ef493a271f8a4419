/*
 * Wraps the holder scene object loaded from the given resource. It drives the object's state
 * machine with the "anim", "hide" and "default" events and hosts a child node inside its
 * "object_holder" container.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources.Slot;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot286.JackpotProgression
{
	[SlotResource("slot/stickyicons/icon_bg_holder.object")]
	public class Slot286IconHolderUiControl : UiControl
	{
		/// <summary>
		/// The container is looked up on every access, not cached. The cast fails if that node is
		/// not a ContainerNode.
		/// </summary>
		private ContainerNode Holder => (ContainerNode)_sceneObject.FindById<AbstractNode>("object_holder");

		[PublicAPI]
		public AbstractNode Node => this;

		public Slot286IconHolderUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		public Task AnimAsync(CancellationToken token)
		{
			return _sceneObject.PostStateMachineEventAsync("anim", token);
		}

		public Task HideAsync(CancellationToken token)
		{
			return _sceneObject.PostStateMachineEventAsync("hide", token);
		}

		public Task SetDefaultAsync(CancellationToken token)
		{
			return _sceneObject.PostStateMachineEventAsync("default", token);
		}

		public void SetPosition(Vector2D position)
		{
			// The position is set in the parent's space, so callers must pass coordinates already
			// scaled to match the container.
			this.TransformModel.Position = position;
		}

		public void Add(AbstractNode child)
		{
			Holder.AddChild(child);
		}

		public void Remove(AbstractNode child)
		{
			Holder.RemoveChild(child, ComponentRemoveMode.Recursive);
		}
	}
}
