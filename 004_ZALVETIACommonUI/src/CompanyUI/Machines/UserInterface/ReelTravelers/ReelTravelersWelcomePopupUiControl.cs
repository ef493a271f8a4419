/*
 * Drives the Reel Travelers welcome popup, a popup layout with no result value, and turns its two
 * buttons' clicks into events for the caller. InitializeComponents finds the nodes under popUp.
 * OnInitialize, which reads those nodes, then wires the buttons. btnLetsGo raises OnPlayBtnClicked
 * and OnAnyButtonClicked. closeBtn raises OnAnyButtonClicked and then calls Close. The Set...Image
 * methods add supplied web images to the background, logo and character holders.
 */
using System;
using Slots.Common;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene.Resources;
using Slots.Common.Models;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Tools;
using Monosyne.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers
{
	[SceneResource("ReelTravelers/WellcomePopup/sceneMain.object", AsyncStates.NotLoaded)]
	public class ReelTravelersWelcomePopupUiControl : PopupV3Layout<Unit>
	{
		public static class States
		{
			public const string Show = "show";
			public const string Hide = "hide";
			public const string Up = "up";
			public const string Dis = "dis";
		}

		protected ControlNode _popUp;
		protected ContainerNode _background;
		protected ContainerNode _logo;
		protected ContainerNode _character;
		protected ButtonNode _btnLetsGo;
		protected ButtonNode _closeBtn;
		/// <summary>
		/// Both events are raised with ?.Invoke, so a click with no subscriber raises nothing and
		/// throws nothing.
		/// </summary>
		public event Action OnPlayBtnClicked;
		public event Action OnAnyButtonClicked;

		public ReelTravelersWelcomePopupUiControl(ContainerNode node) : base(node)
		{
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			_btnLetsGo.Clicked += () => OnPlayBtnClicked?.Invoke();
			// Handlers run in the order they were added, so OnPlayBtnClicked fires before
			// OnAnyButtonClicked for the Let's Go button.
			_btnLetsGo.Clicked += () => OnAnyButtonClicked?.Invoke();
			// By the same order, the close button raises OnAnyButtonClicked before Close runs.
			_closeBtn.Clicked += () => OnAnyButtonClicked?.Invoke();
			_closeBtn.Clicked += Close;
		}

		/// <summary>
		/// Each call adds a child and removes none, so repeated calls stack images in the same
		/// holder.
		/// </summary>
		public void SetBackgroundImage(WebImageNode imgNode)
		{
			_background.AddChild(imgNode);
		}

		public void SetLogoImage(WebImageNode imgNode)
		{
			_logo.AddChild(imgNode);
		}

		public void SetCharacterImage(WebImageNode imgNode)
		{
			_character.AddChild(imgNode);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		public void PopUp_Show() => _popUp.StateMachine.SendEvent("show");

		public void PopUp_Hide() => _popUp.StateMachine.SendEvent("hide");

		public void BtnLetsGo_Up() => _btnLetsGo.StateMachine.SendEvent("up");

		public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent("up");

		public void CloseBtn_Dis() => _closeBtn.StateMachine.SendEvent("dis");

		protected override void InitializeComponents()
		{
			_popUp = _sceneObject.FindById<ControlNode>("popUp");
			_background = _popUp.FindById<ContainerNode>("background");
			_logo = _popUp.FindById<ContainerNode>("logo");
			_character = _popUp.FindById<ContainerNode>("character");
			_btnLetsGo = _popUp.FindById<ButtonNode>("btnLetsGo");
			_closeBtn = _popUp.FindById<ButtonNode>("closeBtn");
			base.InitializeComponents();
		}
	}
}
