/*
 * Shows the merge prompt for a user who signs in with a known account and returns a
 * MergePopupResult when it closes. OnInitialize hooks sounds and click handlers to the OK and
 * login buttons, and PostInitialize must then be called with the user's account info to fill the
 * title, the device-limit line and the two credential labels. The OK button yields Merge, while
 * the login button and Close both yield LoginWithoutMerge.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Containers;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3.Particle;
using Monosyne.Scene.V3.Particle.Renderers;
using Monosyne.Fsm;
using Slots.Common;
using Slots.Common.Authentication.OneConnect;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Authentication.Flow;

namespace ZALVETIA.Common.UserInterface.Popups.Merge
{
	[SceneResource("Popups/General/Merge_FB_known.object", AsyncStates.Disabled)]
	public class MergeUserPopup : PopupV3Layout<MergePopupResult>
	{
		public static class States
		{
			public const string Up = "up";
			public const string Default = "default";
			public const string Short = "short";
		}
		/// <summary>
		/// Holds the same strings as States.Default and States.Short and is posted to the EndLine
		/// node's state machine from PostInitialize.
		/// </summary>
		private static class EndLineState
		{
			internal static readonly string Default = "default";
			internal static readonly string Short = "short";
		}
		protected ControlNode _mergeFBknown;
		protected ControlNode _container;
		protected ButtonNode _closeBtn;
		protected ButtonNode _loginBtn;
		protected ButtonNode _okBtn;
		protected BitmapTextNode _titleText;
		protected BitmapTextNode _cred2;
		protected BitmapTextNode _cred1;
		protected BitmapTextNode _line1;
		protected ControlNode _endLine;
		protected ControlNode _popup_bounds;
		protected BitmapTextNode _btnName;
		protected BitmapTextNode _highestxp;
		protected BitmapTextNode _moredevices;
		private readonly SoundManager _soundManager;
		public MergeUserPopup(ContainerNode node, SoundManager soundManager)
			: base(node)
		{
			_soundManager = soundManager;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// Only the OK and login buttons get sounds and handlers here; leaving goes through the
			// Close override instead.
			_soundManager.Subscribe(_okBtn);
			_soundManager.Subscribe(_loginBtn);
			_okBtn.Clicked += YesClicked;
			_loginBtn.Clicked += LoginClicked;
		}

		public void PostInitialize(SocialNetworkUserInfo snUserInfo, OneConnectUserInfo oneConnectUserInfo, AppleUserInfo appleUserInfo, bool displayAvailableMerges, int availableMerges)
		{
			// The first name comes from the social-network info if present, else from the Apple
			// info, else it is empty, which leaves the title as "HEY ".
			string name = snUserInfo?.FirstName ?? appleUserInfo?.FirstName ?? "";
			_titleText.SetTrimmedText("HEY " + name, 100);

			if(displayAvailableMerges)
			{
				_moredevices.Visible = true;
				// Plural only above one: 1 gives "You can merge only 1 more device" and 3 gives
				// "...3 more devices"; 0 also stays singular.
				string line = string.Format("You can merge only {0} more device", availableMerges);
				if(availableMerges > 1)
				{
					line += "s";
				}
				_moredevices.TextRenderer.Text = line;
				// The EndLine layout follows the text: "default" when the device line is shown,
				// "short" when it is cleared.
				_endLine.PostStateMachineEvent(EndLineState.Default);
			}
			else
			{
				_moredevices.TextRenderer.Text = string.Empty;
				_endLine.PostStateMachineEvent(EndLineState.Short);
			}

			// The stack is popped last-in first, so later pushes take priority. For Facebook and
			// Apple it holds Mobile, Facebook, Apple, so cred1 becomes "Apple" and cred2
			// "Facebook". With only Facebook, cred2 falls back to "Mobile".
			var list = new Stack<string>();
			list.Push("Mobile");
			if(snUserInfo != null)
			{
				list.Push("Facebook");
			}
			if(oneConnectUserInfo != null)
			{
				list.Push("Email");
			}
			if(appleUserInfo != null)
			{
				list.Push("Apple");
			}
			// Two pops need at least one of the three account infos to be non-null, because
			// "Mobile" alone fills only one entry.
			_cred1.TextLineRenderer.Text = list.Pop();
			_cred2.TextLineRenderer.Text = list.Pop();
		}

		/// <summary>
		/// Closing with no choice counts as logging in without merging, the same result as the
		/// login button.
		/// </summary>
		public override void Close()
		{
			Close(MergePopupResult.LoginWithoutMerge);
		}

		private void LoginClicked()
		{
			Close(MergePopupResult.LoginWithoutMerge);
		}

		private void YesClicked()
		{
			Close(MergePopupResult.Merge);
		}

		/// <summary>
		/// These methods send raw event strings that match the values in States and EndLineState.
		/// </summary>
		public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent("up");
		}

		public void LoginBtn_Up()
		{
			_loginBtn.StateMachine.SendEvent("up");
		}

		public void OkBtn_Up()
		{
			_okBtn.StateMachine.SendEvent("up");
		}

		public void EndLine_Default()
		{
			_endLine.StateMachine.SendEvent("default");
		}

		public void EndLine_Short()
		{
			_endLine.StateMachine.SendEvent("short");
		}

		/// <summary>
		/// Containers are resolved before the nodes inside them, so _loginBtn and _endLine exist
		/// before BtnName, Highestxp and Moredevices are searched.
		/// </summary>
		protected override void InitializeComponents()
		{
			_mergeFBknown = _sceneObject.FindById<ControlNode>("MergeFBknown");
			_container = _mergeFBknown.FindById<ControlNode>("container");
			_closeBtn = _container.FindById<ButtonNode>("CloseBtn");
			_loginBtn = _container.FindById<ButtonNode>("LoginBtn");
			_okBtn = _container.FindById<ButtonNode>("OkBtn");
			_titleText = _container.FindById<BitmapTextNode>("TitleText");
			_cred2 = _container.FindById<BitmapTextNode>("cred2");
			_cred1 = _container.FindById<BitmapTextNode>("cred1");
			_line1 = _container.FindById<BitmapTextNode>("line1");
			_endLine = _container.FindById<ControlNode>("EndLine");
			_popup_bounds = _container.FindById<ControlNode>("popup_bounds");
			_btnName = _loginBtn.FindById<BitmapTextNode>("BtnName");
			_highestxp = _endLine.FindById<BitmapTextNode>("Highestxp");
			_moredevices = _endLine.FindById<BitmapTextNode>("Moredevices");

			base.InitializeComponents();
		}
	}
}
