/*
 * Drives a Legions toaster panel loaded from its scene resource. InitializeComponents looks up
 * each node by id, and most of those searches are scoped under the toaster, text or milestone
 * node. OnInitialize then hooks the info and legion buttons to the OnBtnGetClick and
 * OnBtnScoreClick events. Callers change what is shown by sending named events to three state
 * machines (toaster, text and milestone) and by writing numbers or names into text nodes. Dispose
 * unhooks both button handlers before the base disposes.
 */
using ZALVETIA.Common.Model;
using ZALVETIA.Common.UI.Model.Legions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Authentication.Model;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
	[SceneResource("Legions2/LegionsWidgetPopup/toaster.object")]
	public class Legions2WidgetToasterUiControl : UiControl
	{
		/// <summary>
		/// These are the event names the scene's state machines accept. The methods below pass the
		/// same strings as literals, so editing a value here does not change what any method sends.
		/// </summary>
		public static class States
		{
			public const string Up = "up";

			public const string MissionStarted = "missionStarted";

			public const string Needed = "needed";

			public const string MilestoneReached = "milestoneReached";

			public const string Ended = "ended";

			public const string GoWin = "goWin";

			public const string NewNeeded = "newNeeded";

			public const string OverRage = "over_rage";

			public const string RaceEnded = "raceEnded";

			public const string RaceStarted = "raceStarted";

			public const string Standart = "standart";

			public const string RankDown = "rankDown";

			public const string RaceOn = "raceOn";

			public const string RaceStartedNew = "raceStartedNew";

			public const string RankUp = "rankUp";

			public const string WinRewards = "winRewards";

			public const string Splendid = "splendid";

			public const string Social = "social";

			public const string BattleLegions = "battleLegions";

			public const string SimpleMilestone = "simpleMilestone";

			public const string FinalMilestone = "finalMilestone";
		}

		/// <summary>
		/// Supplies the avatar nodes that ShowSocialToaster places into the avatar holder.
		/// </summary>
		private readonly IUserAvatarProvider _userAvatarProvider;

		protected ButtonNode _btnFake;

		protected ControlNode _toasterStates;

		protected ButtonNode _btnInfo;

		protected ButtonNode _btnLegion;

		protected ControlNode _textStates;

		protected ControlNode _milestoneMachine;

		protected BoundsLayoutElementNode _icon;

		protected BitmapTextNode _scorePoints;

		protected ContainerNode _iconSKUHolder;

		protected BitmapTextNode _amount;

		protected ButtonNode _btnLegionOver;

		protected BitmapTextNode _rankDownToasterText;

		protected ContainerNode _iconHolder;

		/// <summary>
		/// Found under the text-state node by the same id as _rankDownToasterText. SetRankDownText
		/// writes only to _rankDownToasterText, not to this node.
		/// </summary>
		protected BitmapTextNode _textStatesrankDownToasterText;

		protected BitmapTextNode _rankUpToasterText;

		protected BitmapTextNode _nameUser;

		protected BitmapTextNode _rewardsValue;

		protected ContainerNode _rewardsIconHolder;

		protected ContainerNode _holder_avatar;

		protected ContainerNode _simpleMHolder;

		protected ContainerNode _finalMHolder;

		protected ContainerNode _iconIconHolder;

		public ContainerNode IconSkuHolder => _iconSKUHolder;

		public ContainerNode IconHolder => _iconIconHolder;

		/// <summary>
		/// The holder sits inside the info button, which is the button that raises OnBtnGetClick.
		/// </summary>
		public ContainerNode BtnGetIconHolder => _iconHolder;

		public ContainerNode FinalMilestoneHolder => _finalMHolder;

		public ContainerNode DefaultMilestoneHolder => _simpleMHolder;

		public ContainerNode RewardsIconHolder => _rewardsIconHolder;

		public event Action OnBtnGetClick;

		public event Action OnBtnScoreClick;

		public Legions2WidgetToasterUiControl(AbstractNode rootNode, IUserAvatarProvider userAvatarProvider)
			: base(rootNode)
		{
			_userAvatarProvider = userAvatarProvider;
		}

		/// <summary>
		/// Subscribes to the button nodes, so InitializeComponents must have resolved _btnInfo and
		/// _btnLegion before this runs.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			_btnInfo.Clicked += OnBtnGetClicked;
			_btnLegion.Clicked += OnScoresClicked;
		}

		public void SetNearestScore(long score)
		{
			_scorePoints.TextLineRenderer.Text = score.ToString();
		}

		/// <summary>
		/// A null icon is ignored and leaves whatever the holder already shows.
		/// </summary>
		public void SetIcon(WebImageNode icon)
		{
			if (icon != null)
			{
				_iconHolder.SetSingleChild(icon);
			}
		}

		public void ShowDefaultState()
		{
			ToasterStates_Needed();
		}

		/// <summary>
		/// Sends the standard text event first and the mission-started toaster event second, so
		/// both machines change on the same call.
		/// </summary>
		public void ShowMissionStartedAnimation()
		{
			TextStates_Standart();
			ToasterStates_MissionStarted();
		}

		public void ShowSplendidText()
		{
			TextStates_Splendid();
		}

		public void ShowBattleLegionsText()
		{
			TextStates_BattleLegions();
		}

		public void ShowConditionForPassText()
		{
			TextStates_WinRewards();
		}

		public void SetConditionForPass(long value)
		{
			_rewardsValue.TextRenderer.Text = value.ToString();
		}

		/// <summary>
		/// Only the text machine changes here. SetRankUpText fills in the number, and this call
		/// does not set it.
		/// </summary>
		public void ShowRankUp()
		{
			TextStates_RankUp();
		}

		/// <summary>
		/// The rank is written as plain digits and no state changes. ShowRankUp or ShowRankDown
		/// decides which text is visible.
		/// </summary>
		public void SetRankUpText(int rank)
		{
			_rankUpToasterText.TextRenderer.Text = rank.ToString();
		}

		public void ShowRankDown()
		{
			TextStates_RankDown();
		}

		public void SetRankDownText(int rank)
		{
			_rankDownToasterText.TextRenderer.Text = rank.ToString();
		}

		public void ShowMilestoneReachedAnimation()
		{
			ToasterStates_MilestoneReached();
		}

		/// <summary>
		/// Queries the toaster machine's current state by name rather than tracking it here, so the
		/// answer reflects events sent from any method of this control.
		/// </summary>
		public bool ToasterInMissionStartedState()
		{
			return _toasterStates.IsInState("missionStarted");
		}

		public bool ToasterInRaceStartedState()
		{
			return _toasterStates.IsInState("raceStarted");
		}

		public void ShowToasterEnded()
		{
			ToasterStates_Ended();
		}

		public void ShowToasterRaceEnded()
		{
			ToasterStates_RaceEnded();
		}

		private void OnBtnGetClicked()
		{
			this.OnBtnGetClick?.Invoke();
		}

		private void OnScoresClicked()
		{
			this.OnBtnScoreClick?.Invoke();
		}

		/// <summary>
		/// The count is written before the state change, so the new-needed state appears with the
		/// current number already in place.
		/// </summary>
		public void ShowBeforeReachingThresholdState(long neededFlags)
		{
			_amount.TextRenderer.Text = neededFlags.ToString();
			ToasterStates_NewNeeded();
		}

		public void ShowAfterReachingThresholdState()
		{
			ToasterStates_GoWin();
		}

		/// <summary>
		/// Clears and disposes any previous avatar, then chooses a key. An empty AvatarId falls
		/// back to DefaultAvatar unless the credential is the social-network one, which is
		/// requested with the empty id as given. For example, AvatarId "" with a non-social
		/// credential loads DefaultAvatar. If the provider added no child, a second call is made
		/// with DefaultAvatar. Afterwards the text machine switches to its social state. A null
		/// userInfo throws.
		/// </summary>
		public void ShowSocialToaster(Legions2SocialUserInfo userInfo)
		{
			_holder_avatar.RemoveAllChildren(ComponentRemoveMode.Dispose);
			string avatarKey = userInfo.AvatarId;
			string credentialValue = userInfo.CredentialValue;
			if (userInfo.AvatarId.IsNullOrEmpty() && credentialValue != CredentialType.SocialNetwork.String())
			{
				avatarKey = userInfo.DefaultAvatar;
			}
			_userAvatarProvider.AddSmallAvatar(_holder_avatar, avatarKey, credentialValue);
			if (_holder_avatar.Children.Count == 0)
			{
				_userAvatarProvider.AddSmallAvatar(_holder_avatar, userInfo.DefaultAvatar, credentialValue);
			}
			TextStates_Social();
		}

		public void SetSocialText(string socialText)
		{
			_nameUser.TextRenderer.Text = socialText;
		}

		/// <summary>
		/// Handlers are removed before base disposal so the buttons keep no reference back to this
		/// control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			_btnInfo.Clicked -= OnBtnGetClicked;
			_btnLegion.Clicked -= OnScoresClicked;
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sends "up" to the button's own state machine; the cast reaches the StateMachine exposed
		/// on ControlNode.
		/// </summary>
		public void BtnFake_Up()
		{
			((ControlNode)_btnFake).StateMachine.SendEvent("up");
		}

		public void ToasterStates_MissionStarted()
		{
			_toasterStates.StateMachine.SendEvent("missionStarted");
		}

		public void ToasterStates_Needed()
		{
			_toasterStates.StateMachine.SendEvent("needed");
		}

		public void ToasterStates_MilestoneReached()
		{
			_toasterStates.StateMachine.SendEvent("milestoneReached");
		}

		public void ToasterStates_Ended()
		{
			_toasterStates.StateMachine.SendEvent("ended");
		}

		public void ToasterStates_GoWin()
		{
			_toasterStates.StateMachine.SendEvent("goWin");
		}

		public void ToasterStates_NewNeeded()
		{
			_toasterStates.StateMachine.SendEvent("newNeeded");
		}

		public void ToasterStates_OverRage()
		{
			_toasterStates.StateMachine.SendEvent("over_rage");
		}

		public void ToasterStates_RaceEnded()
		{
			_toasterStates.StateMachine.SendEvent("raceEnded");
		}

		public void ToasterStates_RaceStarted()
		{
			_toasterStates.StateMachine.SendEvent("raceStarted");
		}

		public void BtnInfo_Up()
		{
			((ControlNode)_btnInfo).StateMachine.SendEvent("up");
		}

		public void BtnLegion_Up()
		{
			((ControlNode)_btnLegion).StateMachine.SendEvent("up");
		}

		public void TextStates_Standart()
		{
			_textStates.StateMachine.SendEvent("standart");
		}

		public void TextStates_RankDown()
		{
			_textStates.StateMachine.SendEvent("rankDown");
		}

		public void TextStates_RaceOn()
		{
			_textStates.StateMachine.SendEvent("raceOn");
		}

		public void TextStates_RaceStartedNew()
		{
			_textStates.StateMachine.SendEvent("raceStartedNew");
		}

		public void TextStates_RankUp()
		{
			_textStates.StateMachine.SendEvent("rankUp");
		}

		public void TextStates_WinRewards()
		{
			_textStates.StateMachine.SendEvent("winRewards");
		}

		public void TextStates_Splendid()
		{
			_textStates.StateMachine.SendEvent("splendid");
		}

		public void TextStates_Social()
		{
			_textStates.StateMachine.SendEvent("social");
		}

		public void TextStates_BattleLegions()
		{
			_textStates.StateMachine.SendEvent("battleLegions");
		}

		public void MilestoneMachine_SimpleMilestone()
		{
			_milestoneMachine.StateMachine.SendEvent("simpleMilestone");
		}

		public void MilestoneMachine_FinalMilestone()
		{
			_milestoneMachine.StateMachine.SendEvent("finalMilestone");
		}

		public void BtnLegionOver_Up()
		{
			((ControlNode)_btnLegionOver).StateMachine.SendEvent("up");
		}

		/// <summary>
		/// Lookups are scoped by parent. The buttons, text and milestone machines live under
		/// toasterStates; the avatar and reward nodes live under textStates; the milestone holders
		/// live under milestoneMachine; and iconHolder lives under the info button. A node moved in
		/// the scene file must be matched here. The base implementation runs only after every field
		/// is set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_btnFake = _sceneObject.FindById<ButtonNode>("btnFake");
			_toasterStates = _sceneObject.FindById<ControlNode>("toasterStates");
			_btnInfo = ((AbstractNode)_toasterStates).FindById<ButtonNode>("btnInfo");
			_btnLegion = ((AbstractNode)_toasterStates).FindById<ButtonNode>("btnLegion");
			_textStates = ((AbstractNode)_toasterStates).FindById<ControlNode>("textStates");
			_milestoneMachine = ((AbstractNode)_toasterStates).FindById<ControlNode>("milestoneMachine");
			_icon = ((AbstractNode)_toasterStates).FindById<BoundsLayoutElementNode>("icon");
			_scorePoints = ((AbstractNode)_toasterStates).FindById<BitmapTextNode>("scorePoints");
			_iconSKUHolder = ((AbstractNode)_toasterStates).FindById<ContainerNode>("iconSKUHolder");
			_amount = ((AbstractNode)_toasterStates).FindById<BitmapTextNode>("amount");
			_btnLegionOver = ((AbstractNode)_toasterStates).FindById<ButtonNode>("btnLegionOver");
			_rankDownToasterText = ((AbstractNode)_toasterStates).FindById<BitmapTextNode>("rankDownToasterText");
			_iconHolder = ((AbstractNode)_btnInfo).FindById<ContainerNode>("iconHolder");
			_textStatesrankDownToasterText = ((AbstractNode)_textStates).FindById<BitmapTextNode>("rankDownToasterText");
			_rankUpToasterText = ((AbstractNode)_textStates).FindById<BitmapTextNode>("rankUpToasterText");
			_nameUser = ((AbstractNode)_textStates).FindById<BitmapTextNode>("nameUser");
			_rewardsValue = ((AbstractNode)_textStates).FindById<BitmapTextNode>("rewardsValue");
			_rewardsIconHolder = ((AbstractNode)_textStates).FindById<ContainerNode>("rewardsIconHolder");
			_holder_avatar = ((AbstractNode)_textStates).FindById<ContainerNode>("holder_avatar");
			_simpleMHolder = ((AbstractNode)_milestoneMachine).FindById<ContainerNode>("simpleMHolder");
			_finalMHolder = ((AbstractNode)_milestoneMachine).FindById<ContainerNode>("finalMHolder");
			// The id here is capitalised, unlike the "iconHolder" searched under the info button.
			_iconIconHolder = ((AbstractNode)_icon).FindById<ContainerNode>("IconHolder");
			base.InitializeComponents();
		}
	}
}
