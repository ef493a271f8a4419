/*
 * Drives the Reel Travelers tutorial popup, a popup layout that closes with no result value.
 * InitializeComponents finds every node under the tutorial control. OnInitialize then hooks the
 * close button to Close and puts the tutorial into its default state. Because OnInitialize reads
 * _closeBtn and _tutorial, it needs InitializeComponents to have run first. The Set...Image
 * methods place supplied web images into their holders, and the Tutorial_ and CloseBtn_ methods
 * send events to the tutorial's and close button's state machines.
 */
using System.Collections.Generic;
using Slots.Common;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene.Resources;
using Slots.Common.Models;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Tools;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers
{
	[SceneResource("ReelTravelers/TutorialPopup/sceneMain.object", AsyncStates.NotLoaded)]
	public class ReelTravelersTutorialPopupUiControl : PopupV3Layout<Unit>
	{
		/// <summary>
		/// Event names for the tutorial and close button machines. The methods below send the same
		/// strings as literals, so both places must change together.
		/// </summary>
		public static class States
		{
			public const string Default = "default";
			public const string Outro = "outro";
			public const string Up = "up";
			public const string Dis = "dis";
		}

		protected ControlNode _tutorial;
		protected ContainerNode _backgroundImage;
		protected ContainerNode _foregroundImage;
		protected MultilineBitmapTextNode _thirdStepText;
		protected MultilineBitmapTextNode _thirdHeadText;
		protected MultilineBitmapTextNode _secondHeadText;
		protected MultilineBitmapTextNode _firstHeadText;
		protected ContainerNode _thirdStepImage;
		protected ContainerNode _secondStepImage;
		protected ContainerNode _firstStepImage;
		protected BitmapTextNode _ribbonText;
		protected ButtonNode _closeBtn;
		/// <summary>
		/// Holds every node with id firstStepText, not just the first, in a read-only collection.
		/// The single-node fields above use FindById, which returns one node.
		/// </summary>
		protected IReadOnlyCollection<MultilineBitmapTextNode> _tutorialfirstStepText;

		public ReelTravelersTutorialPopupUiControl(ContainerNode node) : base(node)
		{

		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// A click on the close button runs the popup's own Close.
			_closeBtn.Clicked += Close;
			// The tutorial is put in its default state as soon as the popup initializes, before
			// any caller sends Tutorial_Outro.
			Tutorial_Default();
		}

		/// <summary>
		/// Each Set...Image call adds another child and removes nothing, so calling one twice
		/// leaves both images in that holder.
		/// </summary>
		public void SetBackgroundImage(WebImageNode imgNode)
		{
			_backgroundImage.AddChild(imgNode);
		}

		public void SetForegroundImage(WebImageNode imgNode)
		{
			_foregroundImage.AddChild(imgNode);
		}

		public void SetFirstStepImage(WebImageNode imgNode)
		{
			_firstStepImage.AddChild(imgNode);
		}

		public void SetSecondStepImage(WebImageNode imgNode)
		{
			_secondStepImage.AddChild(imgNode);
		}

		public void SetThirdStepImage(WebImageNode imgNode)
		{
			_thirdStepImage.AddChild(imgNode);
		}

		public void Tutorial_Default() => _tutorial.StateMachine.SendEvent("default");

		public void Tutorial_Outro() => _tutorial.StateMachine.SendEvent("outro");

		public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent("up");

		public void CloseBtn_Dis() => _closeBtn.StateMachine.SendEvent("dis");

		protected override void InitializeComponents()
		{
			_tutorial = _sceneObject.FindById<ControlNode>("tutorial");
			_backgroundImage = _tutorial.FindById<ContainerNode>("backgroundImage");
			_foregroundImage = _tutorial.FindById<ContainerNode>("foregroundImage");
			_thirdStepText = _tutorial.FindById<MultilineBitmapTextNode>("thirdStepText");
			_thirdHeadText = _tutorial.FindById<MultilineBitmapTextNode>("thirdHeadText");
			_secondHeadText = _tutorial.FindById<MultilineBitmapTextNode>("secondHeadText");
			_firstHeadText = _tutorial.FindById<MultilineBitmapTextNode>("firstHeadText");
			_thirdStepImage = _tutorial.FindById<ContainerNode>("thirdStepImage");
			_secondStepImage = _tutorial.FindById<ContainerNode>("secondStepImage");
			_firstStepImage = _tutorial.FindById<ContainerNode>("firstStepImage");
			_ribbonText = _tutorial.FindById<BitmapTextNode>("ribbonText");
			_closeBtn = _tutorial.FindById<ButtonNode>("closeBtn");
			// FindAllById collects every match under the tutorial, so several step-one text nodes
			// can share this id.
			_tutorialfirstStepText = _tutorial.FindAllById<MultilineBitmapTextNode>("firstStepText");
			base.InitializeComponents();
		}
	}
}
