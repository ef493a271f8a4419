/*
 * Drives the leaderboard panel loaded from leaderboard.object. InitializeComponents walks its node
 * tree by id, and the public holder properties let callers place icons, ribbons and list rows into
 * it. The user row is filled through SetUserInfo (name and avatar) and SetFeatureInfo (medal
 * state, rank text and score). Each sub-panel is a ControlNode state machine switched by string
 * events from States, either through one-line wrappers or through the two awaitable animation
 * methods. Touches on the scroll bar switch the scroll button states and are re-raised as
 * ScrollBarTouched.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Model;
using ZALVETIA.Common.UI.Model.Legions;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Screen;
using Monosyne.Events;
using CredentialType = Slots.Common.Authentication.Model.CredentialType;

namespace ZALVETIA.Common.UI.UserInterface.Legions.Leaderboard
{
    [SceneResource("Legions/Leaderboard/leaderboard.object", AsyncStates.Default)]
    public class LegionsLeaderboardUiControl : UiControl
    {
        /// <summary>
        /// Supplies avatar nodes; SetUserInfo can call it twice per update, once with the chosen id
        /// and once with the default.
        /// </summary>
        private readonly IUserAvatarProvider _userAvatarProvider;
        
        protected ControlNode _leaderboardMachine;
        protected ContainerNode _leaderboardContainer;
        protected ControlNode _stickStates;
        protected ContainerNode _scrollBarVertical;
        protected ContainerNode _navigation;
        protected ContainerNode _leaderboardHolder;
        protected ContainerNode _highlighterHolder;
        protected ContainerNode _iconFieldHolder;
        protected BitmapTextNode _amountSP;
        protected ContainerNode _iconSP;
        protected ControlNode _nextRMachine;
        protected ControlNode _finalRMachine;
        protected BitmapTextNode _userName;
        protected ContainerNode _userIconHolder;
        protected ControlNode _positionMachine;
        protected ControlNode _scrollBtnStates;
        protected BitmapTextNode _rank;
        protected BitmapTextNode _legionnaires;
        protected BitmapTextNode _titleSKU;
        protected ContainerNode _nextRHolder;
        protected LinearLayoutGroupNode _prizeLine;
        protected ContainerNode _finalRHolder;
        protected ContainerNode _ribbonHolder;
        protected ButtonNode _btnFake;
        protected ContainerNode _goldPositionHolder;
        protected ContainerNode _silverPositionHolder;
        protected ContainerNode _bronzePositionHolder;
        protected ContainerNode _numberPosition;
        protected ColorCorrectionNode _scrollBarContainer;
        protected BitmapTextNode _userPosition;
        protected NinePatchScrollBarNode _scrollBar;

        public ContainerNode IconHolder => _iconSP;
        public ContainerNode IconBackgroundHolder => _iconFieldHolder;
        public ContainerNode HighlighterHolder => _highlighterHolder;
        public BitmapTextNode PlaceTextField => _rank;
        public ContainerNode GoldPositionHolder => _goldPositionHolder;
        public ContainerNode SilverPositionHolder => _silverPositionHolder;
        public ContainerNode BronzePositionHolder => _bronzePositionHolder;
        public ContainerNode RibbonHolder => _ribbonHolder;
        public BitmapTextNode IconNameTextfield => _titleSKU;
        public ContainerNode ScrollAreaHolder => _leaderboardHolder;
        public NinePatchScrollBarNode ScrollBar => _scrollBar;

        /// <summary>
        /// Raised for every touch event the scroll bar reports, after any scroll button state
        /// change, including events that change no state.
        /// </summary>
        public event Action ScrollBarTouched;

        /// <summary>
        /// Token source for the current user's avatar load; each SetUserInfo cancels and replaces
        /// it, so only the latest load holds an uncancelled token.
        /// </summary>
        private CancellationTokenSource _userIconCancellationTokenSource = new CancellationTokenSource();

        public LegionsLeaderboardUiControl(ContainerNode node, IUserAvatarProvider userAvatarProvider) : base(node)
        {
            _userAvatarProvider = userAvatarProvider;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // _scrollBar is assigned in InitializeComponents, so that method must have run before
            // this subscription.
            _scrollBar.TouchEvent += OnScrollBarTouchEvent;
        }

        public void SetUserInfo(string credentialValue, string avatarId, string defaultAvatarId, string credentialType, string name)
        {
            _userName.TextRenderer.Text = name;

            // A cancelled source stays cancelled, so a new one is made for this call, while the
            // old token signals any load from an earlier call.
            _userIconCancellationTokenSource.Cancel();
            _userIconCancellationTokenSource = new CancellationTokenSource();

            // Emptied first so the fallback check below sees only what this call added.
            _userIconHolder.RemoveAllChildren();

            // Only non-social-network credentials fall back to the default id when the avatar id
            // is empty. For example, an empty id with the social network credential type is passed
            // on unchanged, together with credentialValue.
            if (avatarId.IsNullOrEmpty() && credentialType != CredentialType.SocialNetwork.String())
            {
                avatarId = defaultAvatarId;
            }
            _userAvatarProvider.AddSmallAvatar(_userIconHolder, avatarId, credentialValue, _userIconCancellationTokenSource.Token);

            // If the first request left the holder empty when it returned, the default avatar is
            // requested instead with the same token.
            if (_userIconHolder.Children.Count == 0)
            {
                _userAvatarProvider.AddSmallAvatar(_userIconHolder, defaultAvatarId, credentialValue, _userIconCancellationTokenSource.Token);
            }
        }

        /// <summary>
        /// The medal state is chosen only for users past the threshold. With passedThreshold true,
        /// rank 1, 2 or 3 gives gold, silver or bronze. Rank 5, or any rank with passedThreshold
        /// false, shows the plain user position.
        /// </summary>
        public void SetFeatureInfo(string score, bool passedThreshold, int rank)
        {
            if (!passedThreshold)
            {
                PositionMachine_UserPosition();
            }
            else
            {
                switch (rank)
                {
                    case 1:
                        PositionMachine_GoldPosition();
                        break;
                    case 2:
                        PositionMachine_SilverPosition();
                        break;
                    case 3:
                        PositionMachine_BronzePosition();
                        break;
                    default:
                        PositionMachine_UserPosition();
                        break;
                }
            }

            // Rank 0 is shown as "-", and any other rank, negative ones included, as its number;
            // the score string is shown as passed.
            _userPosition.TextRenderer.Text = rank == 0 ? "-" : rank.ToString();
            _amountSP.TextRenderer.Text = score;
        }

        public Task ShowFadeInAnimationAsync(CancellationToken token)
        {
            // Returns the task from posting the event to the panel machine, so the caller can
            // await the transition or cancel it through the token.
            return _leaderboardMachine.PostStateMachineEventAsync(States.Hide, token);
        }

        public Task ShowFadeOutAnimationAsync(CancellationToken token)
        {
            return _leaderboardMachine.PostStateMachineEventAsync(States.Show, token);
        }

        private void OnScrollBarTouchEvent(WidgetNode arg1, AbstractTouchEvent touchEvent)
        {
            // A TouchEvent sends Down unless the button is already down, so repeated touches
            // during a drag do not resend it. Failing that, an UpEvent sends Up, and any other
            // event changes no state.
            if (touchEvent is TouchEvent && !_scrollBtnStates.IsInState(States.Down))
            {
                ScrollBtnStates_Down();
            }
            else if(touchEvent is UpEvent)
            {
                ScrollBtnStates_Up();
            }
            
            ScrollBarTouched?.Invoke();
        }

        /// <summary>
        /// Each wrapper from here on sends one States constant to one sub-machine, and the string
        /// must name an event that machine knows.
        /// </summary>
        public void LeaderboardMachine_Default()
        {
            _leaderboardMachine.StateMachine.SendEvent(States.Default);
        }

        public void LeaderboardMachine_Show()
        {
            _leaderboardMachine.StateMachine.SendEvent(States.Show);
        }

        public void LeaderboardMachine_Hide()
        {
            _leaderboardMachine.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        /// _stickStates is the parent of the user-row nodes found in InitializeComponents:
        /// highlighter, icons, score, name, avatar, and the next, final and position machines.
        /// </summary>
        public void StickStates_Default()
        {
            _stickStates.StateMachine.SendEvent(States.Default);
        }

        public void StickStates_TopShow()
        {
            _stickStates.StateMachine.SendEvent(States.TopShow);
        }

        public void StickStates_BottomShow()
        {
            _stickStates.StateMachine.SendEvent(States.BottomShow);
        }

        public void NextRMachine_Default()
        {
            _nextRMachine.StateMachine.SendEvent(States.Default);
        }

        public void NextRMachine_Show()
        {
            _nextRMachine.StateMachine.SendEvent(States.Show);
        }

        public void NextRMachine_Hide()
        {
            _nextRMachine.StateMachine.SendEvent(States.Hide);
        }

        public void FinalRMachine_Default()
        {
            _finalRMachine.StateMachine.SendEvent(States.Default);
        }

        /// <summary>
        /// The final reward machine has plain and dimmed variants of both its reward and milestone
        /// states.
        /// </summary>
        public void FinalRMachine_ShowReward()
        {
            _finalRMachine.StateMachine.SendEvent(States.ShowReward);
        }

        public void FinalRMachine_ShowMilestone()
        {
            _finalRMachine.StateMachine.SendEvent(States.ShowMilestone);
        }

        public void FinalRMachine_ShowRewardDimmed()
        {
            _finalRMachine.StateMachine.SendEvent(States.ShowRewardDimmed);
        }

        public void FinalRMachine_ShowMilestoneDimmed()
        {
            _finalRMachine.StateMachine.SendEvent(States.ShowMilestoneDimmed);
        }

        /// <summary>
        /// The fake button, found inside the final reward machine, only has its Up event exposed.
        /// </summary>
        public void BtnFake_Up()
        {
            _btnFake.StateMachine.SendEvent(States.Up);
        }

        public void PositionMachine_Default()
        {
            _positionMachine.StateMachine.SendEvent(States.Default);
        }

        /// <summary>
        /// SetFeatureInfo also sends these, so a direct call holds only until the next
        /// SetFeatureInfo.
        /// </summary>
        public void PositionMachine_GoldPosition()
        {
            _positionMachine.StateMachine.SendEvent(States.GoldPosition);
        }

        public void PositionMachine_SilverPosition()
        {
            _positionMachine.StateMachine.SendEvent(States.SilverPosition);
        }

        public void PositionMachine_BronzePosition()
        {
            _positionMachine.StateMachine.SendEvent(States.BronzePosition);
        }

        public void PositionMachine_UserPosition()
        {
            _positionMachine.StateMachine.SendEvent(States.UserPosition);
        }

        /// <summary>
        /// OnScrollBarTouchEvent also sends these and checks IsInState(States.Down) on this same
        /// machine.
        /// </summary>
        public void ScrollBtnStates_Up()
        {
            _scrollBtnStates.StateMachine.SendEvent(States.Up);
        }

        public void ScrollBtnStates_Down()
        {
            _scrollBtnStates.StateMachine.SendEvent(States.Down);
        }

        protected override void InitializeComponents()
        {
            // Each lookup searches inside a node found earlier, so parents must be assigned before
            // their children. For example, _userPosition is found in _numberPosition, which is
            // found in _positionMachine, which is found in _stickStates.
            _leaderboardMachine = _sceneObject.FindById<ControlNode>("leaderboardMachine");
            _leaderboardContainer = _leaderboardMachine.FindById<ContainerNode>("leaderboardContainer");
            _stickStates = _leaderboardMachine.FindById<ControlNode>("stickStates");
            _scrollBarVertical = _leaderboardMachine.FindById<ContainerNode>("ScrollBarVertical");
            _navigation = _leaderboardContainer.FindById<ContainerNode>("navigation");
            _leaderboardHolder = _leaderboardContainer.FindById<ContainerNode>("leaderboardHolder");
            _highlighterHolder = _stickStates.FindById<ContainerNode>("highlighterHolder");
            _iconFieldHolder = _stickStates.FindById<ContainerNode>("iconFieldHolder");
            _amountSP = _stickStates.FindById<BitmapTextNode>("amountSP");
            _iconSP = _stickStates.FindById<ContainerNode>("iconSP");
            _nextRMachine = _stickStates.FindById<ControlNode>("nextRMachine");
            _finalRMachine = _stickStates.FindById<ControlNode>("finalRMachine");
            _userName = _stickStates.FindById<BitmapTextNode>("userName");
            _userIconHolder = _stickStates.FindById<ContainerNode>("userIconHolder");
            _positionMachine = _stickStates.FindById<ControlNode>("positionMachine");
            _scrollBtnStates = _scrollBarVertical.FindById<ControlNode>("scrollBtnStates");
            _rank = _navigation.FindById<BitmapTextNode>("rank");
            _legionnaires = _navigation.FindById<BitmapTextNode>("legionnaires");
            _titleSKU = _navigation.FindById<BitmapTextNode>("titleSKU");
            _nextRHolder = _nextRMachine.FindById<ContainerNode>("nextRHolder");
            _prizeLine = _finalRMachine.FindById<LinearLayoutGroupNode>("prizeLine");
            _finalRHolder = _finalRMachine.FindById<ContainerNode>("finalRHolder");
            _ribbonHolder = _finalRMachine.FindById<ContainerNode>("ribbonHolder");
            _btnFake = _finalRMachine.FindById<ButtonNode>("btnFake");
            _goldPositionHolder = _positionMachine.FindById<ContainerNode>("goldPositionHolder");
            _silverPositionHolder = _positionMachine.FindById<ContainerNode>("silverPositionHolder");
            _bronzePositionHolder = _positionMachine.FindById<ContainerNode>("bronzePositionHolder");
            _numberPosition = _positionMachine.FindById<ContainerNode>("numberPosition");
            // The scroll bar sits in a ColorCorrectionNode under the scroll button machine, and
            // OnInitialize needs this whole chain resolved.
            _scrollBarContainer = _scrollBtnStates.FindById<ColorCorrectionNode>("ScrollBarContainer");
            _userPosition = _numberPosition.FindById<BitmapTextNode>("userPosition");
            _scrollBar = _scrollBarContainer.FindById<NinePatchScrollBarNode>("ScrollBar");

            base.InitializeComponents();
        }

        /// <summary>
        /// Event names shared by the wrappers and by the touch handler's state check. Up goes to
        /// both the scroll button and fake button machines, and Default, Show and Hide go to
        /// several machines.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string TopShow = "topShow";
            public const string BottomShow = "bottomShow";
            public const string ShowReward = "showReward";
            public const string ShowMilestone = "showMilestone";
            public const string ShowRewardDimmed = "showRewardDimmed";
            public const string ShowMilestoneDimmed = "showMilestoneDimmed";
            public const string Up = "up";
            public const string GoldPosition = "goldPosition";
            public const string SilverPosition = "silverPosition";
            public const string BronzePosition = "bronzePosition";
            public const string UserPosition = "userPosition";
            public const string Down = "down";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the current source is cancelled and disposed here; each earlier one was
                // cancelled when SetUserInfo replaced it.
                _userIconCancellationTokenSource.Cancel();
                _userIconCancellationTokenSource.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
