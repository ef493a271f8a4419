/*
 * Hosts a new-item animation and gives callers slots to fill. An effect node, a new item image and
 * an old item image each go into their own holder inside the animator node. The control also sets
 * its own position and the size of the layout group bounds. InitializeComponents must resolve the
 * holders first, from the layout group down through the animator.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Components;
using Monosyne.Components.StateMachine;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace
{
	[NotUniquePerMoment(20)]
	[SceneResource("Palace/UiComponents/newItemAnimator.object", AsyncStates.Sync)]
	public class PalaceNewItemAnimationContainerUiControl : UiControl
	{
		protected LinearLayoutGroupNode _newItemAnim;
		protected ControlNode _newItemAnimator;
		protected ContainerNode _flameEffectHolder;
		protected ContainerNode _roomIconsHolder;
		protected ContainerNode _oldRoomIconsHolder;

		public PalaceNewItemAnimationContainerUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}
		
		/// <summary>
		/// AddChild is called on every call, so calling again places a second effect in the holder
		/// alongside the first.
		/// </summary>
		public void SetAnimationEffectObject(AbstractNode effectObject)
		{
			_flameEffectHolder.AddChild(effectObject);
		}
		
		/// <summary>
		/// The new image goes in roomIconsHolder and the previous one in oldRoomIconsHolder, so the
		/// two can be animated separately.
		/// </summary>
		public void SetItemImage(SpriteNode image)
		{
			_roomIconsHolder.AddChild(image);
		}

		public void SetOldItemImage(SpriteNode image)
		{
			_oldRoomIconsHolder.AddChild(image);
		}
		
		/// <summary>
		/// Moves this control as a whole through its own transform, not the inner layout group.
		/// </summary>
		public void SetPosition(Monosyne.Vector2D position)
		{
			TransformModel.Position = position;
		}

		/// <summary>
		/// Only the layout group's bounding rectangle is resized; the holders and images keep their
		/// own sizes.
		/// </summary>
		public void SetBoundsSize(int width, int height)
		{
			_newItemAnim.BoundingRect.Width = width;
			_newItemAnim.BoundingRect.Height = height;
		}
		
		/// <summary>
		/// Each lookup searches inside the node found just before it, so this order is required.
		/// </summary>
		protected override void InitializeComponents()
		{
			_newItemAnim = _sceneObject.FindById<LinearLayoutGroupNode>("newItemAnim");

			_newItemAnimator = _newItemAnim.FindById<ControlNode>("newItemAnimator");
			_flameEffectHolder = _newItemAnimator.FindById<ContainerNode>("flameEffectHolder");
			_roomIconsHolder = _newItemAnimator.FindById<ContainerNode>("roomIconsHolder");
			_oldRoomIconsHolder = _newItemAnimator.FindById<ContainerNode>("oldRoomIconsHolder");

			base.InitializeComponents();
		}
	}
}
