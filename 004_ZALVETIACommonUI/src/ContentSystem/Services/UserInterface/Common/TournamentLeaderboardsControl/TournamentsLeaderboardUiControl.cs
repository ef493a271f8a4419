/*
 * Drives the tournament leaderboard panel built from the leaderboardContainer scene object.
 * InitializeComponents looks up every node by id, walking down from the root through nested
 * parents. After that, callers steer the panel by sending named events to its state machines:
 * leaderboard show/hide, scroll bar, scroll button, sound, sticky panel and crowns. SetUserInfo
 * and SetFeatureInfo fill the sticky user panel. SetUserInfo cancels any earlier avatar request
 * through a token source shared with Dispose. Touches on the scroll bar switch the scroll button
 * state and raise ScrollBarTouched.
 */
using ZALVETIA.Common.Model;
using Monosyne.Components.Extension;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.Base;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Authentication.Model;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;
using System.Threading;

namespace ZALVETIA.Common.UI.UserInterface.Tournaments.Leaderboard
{
    /// <summary>
    /// Each id that InitializeComponents looks up must exist in the scene object at this resource
    /// path, or the field stays unusable.
    /// </summary>
    [SceneResource("Tournaments/Leaderboard/leaderboardContainer.object")]

    public class TournamentsLeaderboardUiControl : UiControl
    {
        /// <summary>
        /// Replaced on every SetUserInfo call so that each avatar request gets its own token.
        /// Dispose cancels and disposes whichever source is current.
        /// </summary>
        private CancellationTokenSource _userIconCancellationTokenSource = new CancellationTokenSource();
        private readonly IUserAvatarProvider _userAvatarProvider;
    #region States

        /// <summary>
        /// Event names sent to the scene state machines. Each string must match an event defined in
        /// the scene object, or SendEvent has nothing to act on. Several machines share the same
        /// class of names, for example Up and Down for the scroll button.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Init = "init";
            public const string ShowScrollBar = "showScrollBar";
            public const string Up = "up";
            public const string Down = "down";
            public const string Stop = "stop";
            public const string Start = "start";
            public const string Default = "default";
            public const string TopShow = "topShow";
            public const string BottomShow = "bottomShow";
            public const string UserPosition = "userPosition";
            public const string CrownOne = "crownOne";
            public const string CrownTwo = "crownTwo";
            public const string CrownThree = "crownThree";

        }

    #endregion

        /// <summary>
        /// All these node fields are assigned in InitializeComponents. They are unset before that,
        /// and every public method here depends on them.
        /// </summary>
        protected ControlNode _leaderboardStates;
        protected ControlNode _scrollBarMachine;
        protected MultiMaskTextureNode _leaderboardContainer;
        protected ControlNode _stickStates;
        protected ContainerNode _scrollBarVertical;
        protected ContainerNode _leaderboardHolder;
        protected ContainerNode _stickyTopHolder;
        protected ContainerNode _stickyBottomHolder;
        protected ContainerNode _panelSPHolder;
        protected ContainerNode _iconSPPanelHolder;
        protected BitmapTextNode _amountSP;
        protected BitmapTextNode _userName;
        protected ContainerNode _userIconHolder;
        protected ControlNode _statesCrowns;
        protected ControlNode _scrollBtnStates;
        protected ControlNode _soundStates;
        protected BitmapTextNode _userPosition;
        protected ContainerNode _crownGHolder;
        protected ContainerNode _crownSHolder;
        protected ContainerNode _crownBHolder;
        protected ColorCorrectionNode _scrollBarContainer;
        protected SpriteNode _scrollBarPanelBg;
        protected NinePatchScrollBarNode _scrollBar;
        /// <summary>
        /// Gives callers the holder found inside the masked leaderboard container, so they can
        /// place content under it without reaching into the scene hierarchy.
        /// </summary>
        public ContainerNode ScrollAreaHolder
        {
            get
            {
                return _leaderboardHolder;
            }
        }
        public NinePatchScrollBarNode ScrollBar
        {
            get
            {
                return _scrollBar;
            }
        }
        /// <summary>
        /// Raised once for every touch event the scroll bar reports, after the scroll button state
        /// has been updated.
        /// </summary>
        public event Action ScrollBarTouched;

        public TournamentsLeaderboardUiControl(ContainerNode node, IUserAvatarProvider userAvatarProvider)
            : base(node)
        {
            _userAvatarProvider = userAvatarProvider;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // _scrollBar comes from InitializeComponents, so this subscription needs that lookup
            // to have run first.
            _scrollBar.TouchEvent += OnScrollBarTouchEvent;
        }

        /// <summary>
        /// Sets the shown name, drops the previous avatar and starts loading a new one. If avatarId
        /// is null or empty and the credential type is not Apple, defaultAvatarId is used. For an
        /// Apple credential with an empty avatarId, the empty id is passed on unchanged.
        /// </summary>
        public void SetUserInfo(string userSnId, string avatarId, string defaultAvatarId, string credentialType, string userName)
        {
            _userName.TextRenderer.Text = userName;

            // The earlier request's token is cancelled before the source is replaced. A new token
            // alone would leave the old request running.
            _userIconCancellationTokenSource.Cancel();
            _userIconCancellationTokenSource = new CancellationTokenSource();
            // The old icon children are disposed, not just detached, before the provider adds the
            // new avatar.
            _userIconHolder.RemoveAllChildren(Monosyne.Components.ComponentRemoveMode.DisposeThis);

            if (avatarId.IsNullOrEmpty() && credentialType != CredentialType.Apple.String())
            {
                avatarId = defaultAvatarId;
            }
            _userAvatarProvider.AddSmallAvatar(_userIconHolder, avatarId, userSnId, _userIconCancellationTokenSource.Token);
        }

    /// <summary>
    /// Writes place and score text, then adds the four images to their holders. The holders are not
    /// cleared first, so every call adds another child to each one.
    /// </summary>
    public void SetFeatureInfo(long score, int place,
        Slots.Common.Models.WebImageNode icon, WebImageNode userProgressTopBackgroundImage, WebImageNode userProgressBottomBackgroundImage, WebImageNode panelBackgroundImage)
        {
            _userPosition.TextRenderer.Text = place.ToString();
            _amountSP.TextRenderer.Text = score.ToCommaSeparatedString();

            _stickyTopHolder.AddChild(userProgressTopBackgroundImage);
            _stickyBottomHolder.AddChild(userProgressBottomBackgroundImage);
            _panelSPHolder.AddChild(panelBackgroundImage);
            _iconSPPanelHolder.AddChild(icon);
        }

        /// <summary>
        /// A press moves the scroll button to Down only when it is not already in Down, so repeated
        /// touch events do not resend the event. An UpEvent always sends Up. Other event types
        /// change no state but still raise ScrollBarTouched.
        /// </summary>
        private void OnScrollBarTouchEvent(WidgetNode arg1, AbstractTouchEvent touchEvent)
        {
            if (touchEvent is TouchEvent && !_scrollBtnStates.IsInState(States.Down))
            {
                ScrollBtnStates_Down();
            }
            else if (touchEvent is UpEvent)
            {
                ScrollBtnStates_Up();
            }

            ScrollBarTouched?.Invoke();
        }

        /// <summary>
        /// Each method below sends one event to one state machine without checking the current
        /// state. What happens depends on the transitions defined in the scene object.
        /// </summary>
        public void LeaderboardStates_Show()
        {
            _leaderboardStates.StateMachine.SendEvent(States.Show);
        }
        public void LeaderboardStates_Hide()
        {
            _leaderboardStates.StateMachine.SendEvent(States.Hide);
        }
        public void ScrollBarMachine_Init()
        {
            _scrollBarMachine.StateMachine.SendEvent(States.Init);
        }
        public void ScrollBarMachine_ShowScrollBar()
        {
            _scrollBarMachine.StateMachine.SendEvent(States.ShowScrollBar);
        }
        public void ScrollBtnStates_Up()
        {
            _scrollBtnStates.StateMachine.SendEvent(States.Up);
        }
        public void ScrollBtnStates_Down()
        {
            _scrollBtnStates.StateMachine.SendEvent(States.Down);
        }
        public void SoundStates_Stop()
        {
            _soundStates.StateMachine.SendEvent(States.Stop);
        }
        public void SoundStates_Start()
        {
            _soundStates.StateMachine.SendEvent(States.Start);
        }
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
        public void StatesCrowns_UserPosition()
        {
            _statesCrowns.StateMachine.SendEvent(States.UserPosition);
        }
        public void StatesCrowns_CrownOne()
        {
            _statesCrowns.StateMachine.SendEvent(States.CrownOne);
        }
        public void StatesCrowns_CrownTwo()
        {
            _statesCrowns.StateMachine.SendEvent(States.CrownTwo);
        }
        public void StatesCrowns_CrownThree()
        {
            _statesCrowns.StateMachine.SendEvent(States.CrownThree);
        }

        /// <summary>
        /// Each lookup searches inside a node found by an earlier line, for example _scrollBar
        /// inside _scrollBarContainer inside _scrollBtnStates. Reordering these lines would search
        /// from an unassigned parent. The base call comes last, after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _leaderboardStates = _sceneObject.FindById<ControlNode>("leaderboardStates");
            _scrollBarMachine = _leaderboardStates.FindById<ControlNode>("scrollBarMachine");
            _leaderboardContainer = _leaderboardStates.FindById<MultiMaskTextureNode>("leaderboardContainer");
            _stickStates = _leaderboardStates.FindById<ControlNode>("stickStates");
            _scrollBarVertical = _scrollBarMachine.FindById<ContainerNode>("ScrollBarVertical");
            _leaderboardHolder = _leaderboardContainer.FindById<ContainerNode>("leaderboardHolder");
            _stickyTopHolder = _stickStates.FindById<ContainerNode>("stickyTopHolder");
            _stickyBottomHolder = _stickStates.FindById<ContainerNode>("stickyBottomHolder");
            _panelSPHolder = _stickStates.FindById<ContainerNode>("panelSPHolder");
            _iconSPPanelHolder = _stickStates.FindById<ContainerNode>("iconSPPanelHolder");
            _amountSP = _stickStates.FindById<BitmapTextNode>("amountSP");
            _userName = _stickStates.FindById<BitmapTextNode>("userName");
            _userIconHolder = _stickStates.FindById<ContainerNode>("userIconHolder");
            _statesCrowns = _stickStates.FindById<ControlNode>("statesCrowns");
            _scrollBtnStates = _scrollBarVertical.FindById<ControlNode>("scrollBtnStates");
            _soundStates = _scrollBarVertical.FindById<ControlNode>("soundStates");
            _userPosition = _statesCrowns.FindById<BitmapTextNode>("userPosition");
            _crownGHolder = _statesCrowns.FindById<ContainerNode>("crownGHolder");
            _crownSHolder = _statesCrowns.FindById<ContainerNode>("crownSHolder");
            _crownBHolder = _statesCrowns.FindById<ContainerNode>("crownBHolder");
            _scrollBarContainer = _scrollBtnStates.FindById<ColorCorrectionNode>("ScrollBarContainer");
            _scrollBarPanelBg = _scrollBarContainer.FindById<SpriteNode>("scrollBarPanelBg");
            _scrollBar = _scrollBarContainer.FindById<NinePatchScrollBarNode>("ScrollBar");

            base.InitializeComponents();
        }

        /// <summary>
        /// Cancels any avatar load still pending so it stops using this control's icon holder, then
        /// disposes the current token source.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _userIconCancellationTokenSource.Cancel();
                _userIconCancellationTokenSource.Dispose();
            }

            base.Dispose(disposing);
        }
    }
    }
