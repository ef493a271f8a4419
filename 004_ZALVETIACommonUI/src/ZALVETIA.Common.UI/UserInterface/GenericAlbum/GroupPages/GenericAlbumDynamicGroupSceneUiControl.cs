/*
 * Wraps the scene object named in the SceneResource attribute as an album group page.
 * InitializeComponents finds the content holder and swipe area by id, and
 * SetGroupBackgroundControl routes the background's left and right button clicks to the
 * PrevGroupClicked and NextGroupClicked callbacks. SetGroupBackgroundControl must run before
 * UpdateItemsAmount, which forwards counts to that background.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.GroupPages;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.GroupPages
{
	[SceneResource("GenericAlbum/GroupPages/groupScene.object")]
	public class GenericAlbumDynamicGroupSceneUiControl : LayoutUiControl, IAlbumGroupSceneUiControl
	{
		private GenericAlbumDynamicGroupPageBackgroundUiControl _groupBackgroundControl;
		protected ControlNode _groupContentHolder;
		protected WidgetNode _swipeArea;

		public ContainerNode ContentHolder
		{
			get
			{
				return _groupContentHolder;
			}
		}

		public WidgetNode SwipeArea
		{
			get
			{
				return _swipeArea;
			}
		}

		public Action NextGroupClicked
		{
			get;
			set;
		}

		public Action PrevGroupClicked
		{
			get;
			set;
		}

		public GenericAlbumDynamicGroupSceneUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		/// <summary>
		/// Dispose unsubscribes only from the background stored here.
		/// </summary>
		public void SetGroupBackgroundControl(GenericAlbumDynamicGroupPageBackgroundUiControl backgroundControl)
		{
			_groupBackgroundControl = backgroundControl;
			_groupBackgroundControl.LeftBtn.Clicked += OnPrevGroupClicked;
			_groupBackgroundControl.RightBtn.Clicked += OnNextGroupClicked;
		}

		/// <summary>
		/// Dereferences the stored background without a check, so calling this before
		/// SetGroupBackgroundControl throws NullReferenceException.
		/// </summary>
		public void UpdateItemsAmount(int itemsAmount, int collectedItemsAmount)
		{
			_groupBackgroundControl.UpdateItemsAmount(itemsAmount, collectedItemsAmount);
		}

		private void OnPrevGroupClicked()
		{
			// With no subscriber assigned, a click does nothing.
			PrevGroupClicked?.Invoke();
		}

		private void OnNextGroupClicked()
		{
			NextGroupClicked?.Invoke();
		}

		protected override void Dispose(bool disposing)
		{
			// Skips unsubscribing when no background was ever set.
			if (disposing && _groupBackgroundControl != null)
			{
				_groupBackgroundControl.LeftBtn.Clicked -= OnPrevGroupClicked;
				_groupBackgroundControl.RightBtn.Clicked -= OnNextGroupClicked;
			}
			base.Dispose(disposing);
		}

		protected override void InitializeComponents()
		{
			// The ids must match node ids in groupScene.object.
			_groupContentHolder = _sceneObject.FindById<ControlNode>("groupContentHolder");
			_swipeArea = _sceneObject.FindById<WidgetNode>("swipeArea");
			base.InitializeComponents();
		}
	}	
}
