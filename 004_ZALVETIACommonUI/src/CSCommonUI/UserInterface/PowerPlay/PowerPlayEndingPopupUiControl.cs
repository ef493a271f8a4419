/*
 * Binds the ending popup scene. InitializeComponents finds the background holder, close button and
 * benefits holder directly under the scene root. The class exposes the background holder, a
 * close-click event and one button-state method over these nodes.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Unit = Monosyne.Unit;

namespace ZALVETIA.Common.UI.UserInterface.PowerPlay
{
	[SceneResource ("PowerPlay/EndingPopup/scene.object")]
	public class PowerPlayEndingPopupUiControl : PopupV3Layout<Unit>
			{
				protected ControlNode _backgroundHolder;
				/// <summary>
				/// The ControlNode field is handed out typed as a ContainerNode.
				/// </summary>
				public ContainerNode BackgroundHolder => _backgroundHolder;
				protected ButtonNode _closeBtn ;
				protected ControlNode _benefitsHolder ;
				/// <summary>
				/// Subscriptions are passed straight to the close button's Clicked event, so
				/// handlers can attach only once InitializeComponents has assigned _closeBtn.
				/// </summary>
				public event Action CloseClicked
				{
					add { _closeBtn.Clicked += value; }
					remove { _closeBtn.Clicked -= value; }
				}
				public PowerPlayEndingPopupUiControl (ContainerNode node) : base (node) {}
				public void CloseBtn_Up ()
				{
					_closeBtn.StateMachine.SendEvent (States.Up);
				}
				protected override void InitializeComponents ()
				{
					_backgroundHolder = _sceneObject.FindById<ControlNode> ("backgroundHolder");
					_closeBtn = _sceneObject.FindById<ButtonNode> ("closeBtn");
					_benefitsHolder = _sceneObject.FindById<ControlNode> ("benefitsHolder");
					base.InitializeComponents ();
				}
				public static class States
				{
					public const string Up = "up";
				}		
	}
}
