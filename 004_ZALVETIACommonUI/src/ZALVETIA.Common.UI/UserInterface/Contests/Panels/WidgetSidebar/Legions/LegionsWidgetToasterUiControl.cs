/*
 * Drives the Legions sidebar toaster scene. It resolves named nodes from toaster.object into
 * fields, then moves three nested state machines (toaster, text and milestone) and a few buttons
 * by sending event strings. It also writes score, flag count, user name and avatar into text and
 * container nodes. The higher-level Show methods pair state events with text updates and are built
 * on the raw per-event methods further down. Clicks on the info and legion buttons are forwarded
 * as OnBtnGetClick and OnBtnScoreClick, with the handlers attached in OnInitialize and removed in
 * Dispose.
 */
using System;
using ZALVETIA.Common.Model;
using ZALVETIA.Common.UI.Model.Legions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Authentication.Model;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.Legions
{
    [SceneResource("Legions/LegionsWidgetPopup/toaster.object", AsyncStates.Yes)]
    public class LegionsWidgetToasterUiControl : UiControl
    {
        /// <summary>
        /// Event names for the scene's state machines; each value equals the literal string sent by
        /// the matching ToasterStates_, TextStates_, MilestoneMachine_ or button method below.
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
        /// Used only by ShowSocialToaster to fill the avatar holder.
        /// </summary>
        private readonly IUserAvatarProvider _userAvatarProvider;

        /// <summary>
        /// Node fields are assigned only in InitializeComponents and hold null until it has run.
        /// </summary>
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
        protected ContainerNode _iconHolder;
        protected BitmapTextNode _rankDownToasterText;
        protected BitmapTextNode _rankUpToasterText;
        protected BitmapTextNode _nameUser;
        protected BitmapTextNode _rewardsValue;
        protected ContainerNode _rewardsIconHolder;
        protected ContainerNode _holder_avatar;
        protected ContainerNode _simpleMHolder;
        protected ContainerNode _finalMHolder;
        protected ContainerNode _iconIconHolder;

        public event Action OnBtnGetClick;
        public event Action OnBtnScoreClick;

        /// <summary>
        /// Inner containers are exposed so callers can add content to them without searching the
        /// scene tree.
        /// </summary>
        public ContainerNode IconHolder => _iconIconHolder;
        public ContainerNode IconSkuHolder => _iconSKUHolder;
        public ContainerNode BtnGetIconHolder => _iconHolder;
        public ContainerNode FinalMilestoneHolder => _finalMHolder;
        public ContainerNode DefaultMilestoneHolder => _simpleMHolder;

        public LegionsWidgetToasterUiControl(AbstractNode rootNode, IUserAvatarProvider userAvatarProvider) : base(rootNode)
        {
            _userAvatarProvider = userAvatarProvider;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Named handlers rather than lambdas, so Dispose can detach exactly these delegates.
            _btnInfo.Clicked += OnBtnGetClicked;
            _btnLegion.Clicked += OnScoresClicked;
        }

        /// <summary>
        /// Plain ToString adds no grouping separators, so 12500 is shown as 12500.
        /// </summary>
        public void SetNearestScore(long score) => _scorePoints.TextLineRenderer.Text = score.ToString();

        public void SetIcon(WebImageNode icon)
        {
            // A null icon is ignored, and the holder keeps whatever it showed before.
            if (icon != null)
            {
                _iconHolder.SetSingleChild(icon);
            }
        }

        public void ShowDefaultState()
        {
            // The default look is the toaster's needed state; the text machine is left unchanged.
            ToasterStates_Needed();
        }

        public void ShowMissionStartedAnimation()
        {
            // The text machine is reset to standart before the toaster switches, so an earlier
            // text state does not carry into the mission-started view.
            TextStates_Standart();
            ToasterStates_MissionStarted();
        }

        public void ShowMissionEndedAnimation()
        {
            ToasterStates_Ended();
        }

        public void ShowMilestoneReachedAnimation()
        {
            ToasterStates_MilestoneReached();
        }

        /// <summary>
        /// True only while the toaster machine is in missionStarted, which
        /// ShowMissionStartedAnimation or ToasterStates_MissionStarted requests.
        /// </summary>
        public bool ToasterInMissionStartedState() => _toasterStates.IsInState(States.MissionStarted);

        public void ShowBeforeReachingThresholdState(long neededFlags)
        {
            // The count is written before the state change, so the newNeeded state shows the new
            // number; 7 is shown as 7.
            _amount.TextRenderer.Text = neededFlags.ToString();
            ToasterStates_NewNeeded();
        }

        public void ShowAfterReachingThresholdState()
        {
            ToasterStates_GoWin();
        }

        private void OnBtnGetClicked()
        {
            OnBtnGetClick?.Invoke();
        }

        private void OnScoresClicked()
        {
            OnBtnScoreClick?.Invoke();
        }

        public void ShowSocialToaster(Legions2SocialUserInfo userInfo)
        {
            // The old avatar is removed first, because the Children.Count check below depends on
            // the holder starting empty.
            _holder_avatar.RemoveAllChildren();

            var emailOrId = userInfo.AvatarId;
            var socialPlatform = userInfo.CredentialValue;

            // AvatarId is used when present. If it is null or empty and CredentialValue is not the
            // email credential string, DefaultAvatar is used instead. With an email credential the
            // empty id is passed on, and the fallback below handles it. Example: an empty AvatarId
            // with a non-email platform makes the first AddSmallAvatar call use DefaultAvatar.
            if (userInfo.AvatarId.IsNullOrEmpty() &&
                socialPlatform != CredentialType.Email.String())
            {
                emailOrId = userInfo.DefaultAvatar;
            }

            _userAvatarProvider.AddSmallAvatar(_holder_avatar, emailOrId, socialPlatform);

            // If the provider added no child, this retries once with DefaultAvatar and the same
            // platform value.
            if (_holder_avatar.Children.Count == 0)
            {
                _userAvatarProvider.AddSmallAvatar(_holder_avatar, userInfo.DefaultAvatar, socialPlatform);
            }

            // The text machine switches to social after the avatar step; the name itself is set
            // separately through SetSocialText.
            TextStates_Social();
        }

        public void SetSocialText(string socialText)
        {
            _nameUser.TextRenderer.Text = socialText;
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches the two handlers added in OnInitialize before the base class disposes.
            _btnInfo.Clicked -= OnBtnGetClicked;
            _btnLegion.Clicked -= OnScoresClicked;

            base.Dispose(disposing);
        }

        /// <summary>
        /// From here on, each method sends one literal event to one node's state machine; the Show
        /// methods above are composed from them.
        /// </summary>
        public void BtnFake_Up()
        {
            _btnFake.StateMachine.SendEvent("up");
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

        public void BtnInfo_Up()
        {
            _btnInfo.StateMachine.SendEvent("up");
        }

        public void BtnLegion_Up()
        {
            _btnLegion.StateMachine.SendEvent("up");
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

        /// <summary>
        /// The milestone machine sits inside the toaster node; its holders are exposed as
        /// DefaultMilestoneHolder and FinalMilestoneHolder.
        /// </summary>
        public void MilestoneMachine_SimpleMilestone()
        {
            _milestoneMachine.StateMachine.SendEvent("simpleMilestone");
        }
        public void MilestoneMachine_FinalMilestone()
        {
            _milestoneMachine.StateMachine.SendEvent("finalMilestone");
        }

        /// <summary>
        /// Lookups run parent before child: btnInfo, textStates and milestoneMachine are searched
        /// under toasterStates, iconHolder under btnInfo, and IconHolder under icon. Searching on a
        /// field not yet assigned would throw NullReferenceException. All fields are set before
        /// base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _btnFake = _sceneObject.FindById<ButtonNode>("btnFake");
            _toasterStates = _sceneObject.FindById<ControlNode>("toasterStates");
            _btnInfo = _toasterStates.FindById<ButtonNode>("btnInfo");
            _btnLegion = _toasterStates.FindById<ButtonNode>("btnLegion");
            _textStates = _toasterStates.FindById<ControlNode>("textStates");
            _milestoneMachine = _toasterStates.FindById<ControlNode>("milestoneMachine");
            _icon = _toasterStates.FindById<BoundsLayoutElementNode>("icon");
            _scorePoints = _toasterStates.FindById<BitmapTextNode>("scorePoints");
            _iconSKUHolder = _toasterStates.FindById<ContainerNode>("iconSKUHolder");
            _amount = _toasterStates.FindById<BitmapTextNode>("amount");
            _iconHolder = _btnInfo.FindById<ContainerNode>("iconHolder");
            _rankDownToasterText = _textStates.FindById<BitmapTextNode>("rankDownToasterText");
            _rankUpToasterText = _textStates.FindById<BitmapTextNode>("rankUpToasterText");
            _nameUser = _textStates.FindById<BitmapTextNode>("nameUser");
            _rewardsValue = _textStates.FindById<BitmapTextNode>("rewardsValue");
            _rewardsIconHolder = _textStates.FindById<ContainerNode>("rewardsIconHolder");
            _holder_avatar = _textStates.FindById<ContainerNode>("holder_avatar");
            _simpleMHolder = _milestoneMachine.FindById<ContainerNode>("simpleMHolder");
            _finalMHolder = _milestoneMachine.FindById<ContainerNode>("finalMHolder");
            _iconIconHolder = _icon.FindById<ContainerNode>("IconHolder");

            base.InitializeComponents();
        }
    }
}
