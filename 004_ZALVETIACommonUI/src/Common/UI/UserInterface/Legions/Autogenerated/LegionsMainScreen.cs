/*
 * Binds the Legions main screen's scene object to typed node fields and drives its animations by
 * sending named events to node state machines. InitializeComponents resolves every node by id,
 * walking down from the scene object through mainContent, placeholders and each button, and only
 * then calls the base class. OnInitialize then copies the holders into the base class's
 * properties, wires the button clicks and routes the end of the show animation to
 * OnIntroAnimationHasEnded. Showing and closing the screen, the leaderboard area and the
 * bigBtnFakeMachine node are all driven by string events sent to the matching ControlNode or
 * ButtonNode.
 */
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using System;
using System.Threading.Tasks;
using System.Threading;
using ZALVETIA.Common.UI.UserInterface.Legions2;
using Monosyne;
using Monosyne.Events.Filters;
using Monosyne.Scene.V3.Layout;
namespace ZALVETIA.Common.UI.UserInterface.Legions
{
    /// <summary>
    /// The ids searched in InitializeComponents are expected to exist in the scene at this path.
    /// </summary>
    [SceneResourceAttribute("Legions/MainScreen/MainScreen.object", AsyncStates.Ready)]
    public class LegionsMainScreen : LegionsMainScreenBase
    {
        /// <summary>
        /// Root of the lookups below and owner of the default/show/hide state machine that
        /// ShowMainScreen and CloseMainScreenAsync drive.
        /// </summary>
        protected ControlNode _mainContent;
        /// <summary>
        /// Parent searched for the background, banner, leaderboard, logo, title, decoration,
        /// progress bar and timer holders.
        /// </summary>
        protected RenderStatesNode _placeholders;
        protected ButtonNode _btnClose;
        protected ButtonNode _tabMyLegion;
        protected ButtonNode _btnGet;
        protected ButtonNode _btnInfo;
        protected ControlNode _bigBtnFakeMachine;
        protected ContainerNode _bgHolder;
        protected ContainerNode _bannerHolder;
        protected ContainerNode _bannerCoverHolder;
        /// <summary>
        /// Takes the leaderboardStatic and mission events, and is the parent searched for
        /// _leaderboardHolder.
        /// </summary>
        protected ControlNode _leaderboardMachine;
        protected ContainerNode _logoHolder;
        protected ContainerNode _legionTitleHolder;
        protected ContainerNode _bottomDecorationHolder;
        protected ContainerNode _topDecorationHolder;
        protected ContainerNode _progressBarHolder;
        protected ContainerNode _timerPlaceholder;
        protected ContainerNode _btnCloseRHolder;
        protected ContainerNode _btnClosePHolder;
        protected ContainerNode _btnCloseHHolder;
        protected SpriteNode _tabRegularHolder;
        protected BitmapTextNode _tabMain;
        protected SpriteNode _tabPressedHolder;
        protected SpriteNode _tabHoverHolder;
        protected ContainerNode _btnGetRHolder;
        protected ContainerNode _btnGetPHolder;
        protected ContainerNode _btnGetHHolder;
        protected ContainerNode _btnInfoRHolder;
        protected ContainerNode _btnInfoPHolder;
        protected ContainerNode _btnInfoHHolder;
        /// <summary>
        /// Lives inside _bigBtnFakeMachine; its click raises HideTooltipClicked and then sends
        /// bigBtnHide to that parent machine.
        /// </summary>
        protected ButtonNode _bigBtnFake;
        protected ContainerNode _leaderboardHolder;
        
        /// <summary>
        /// Raised from OnHideTooltipClicked before the bigBtnHide event is sent.
        /// </summary>
        public event System.Action HideTooltipClicked;
        
        public LegionsMainScreen (ContainerNode node) : base(node)
        {
        }
        
        /// <summary>
        /// Each getter returns the field set in InitializeComponents, so it is null until that
        /// method has run.
        /// </summary>
        public ContainerNode LeaderBoardHolder {
            get {
                return _leaderboardHolder;
            }
        }
        
        public ContainerNode ProgressBarHolder {
            get {
                return _progressBarHolder;
            }
        }
        
        public ContainerNode BannerHolder {
            get {
                return _bannerHolder;
            }
        }
        
        public ContainerNode BannerCoverHolder {
            get {
                return _bannerCoverHolder;
            }
        }
        
        /// <summary>
        /// Every line after the base call copies or dereferences fields from InitializeComponents,
        /// so that method must have run first.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Hands the scene's holders to the base class so it can place backgrounds, button
            // skins, timer, logo and title into them. The close button's pressed and hover holders
            // are each assigned under two property names.
            BackgroundHolder = _bgHolder;
            TopBackgroundHolder = _topDecorationHolder;
            BottomBackgroundHolder = _bottomDecorationHolder;
            BtnCloseHHolder = _btnCloseHHolder;
            BtnClosePHolder = _btnClosePHolder;
            BtnClosePressedHolder = _btnClosePHolder;
            BtnCloseRegularHolder = _btnCloseRHolder;
            BtnCloseHoverHolder = _btnCloseHHolder;
            BtnGetRegularHolder = _btnGetRHolder;
            BtnGetPressedHolder = _btnGetPHolder;
            BtnGetHoverHolder = _btnGetHHolder;
            BtnInfoRegularHolder = _btnInfoRHolder;
            BtnInfoPressedHolder = _btnInfoPHolder;
            BtnInfoHoverHolder = _btnInfoHHolder;
            TimerPlaceHolder = _timerPlaceholder;
            LogoHolder = _logoHolder;
            TitleHolder = _legionTitleHolder;
            // The close, how-to and info handlers are not defined in this class; the get button is
            // the one wired to OnHowToBtnClicked.
            _btnClose.Clicked += OnCloseBtnClicked;
            _btnGet.Clicked += OnHowToBtnClicked;
            _bigBtnFake.Clicked += OnHideTooltipClicked;
            _btnInfo.Clicked += OnInfoBtnClicked;
            // Clearing first makes the showAnimationHasEnded filter the only one on mainContent,
            // whatever filters were there before.
            _mainContent.EventFilters.Clear();
            _mainContent.EventFilters.Add(new EventFilterByEventName("showAnimationHasEnded", OnIntroAnimationHasEnded));
        }
        
        /// <summary>
        /// Sends show and returns at once; the end of the intro is reported later through the
        /// filter added in OnInitialize.
        /// </summary>
        public override void ShowMainScreen()
        {
            MainContent_Show();
        }
        
        /// <summary>
        /// Close runs only after the awaited hide event completes, so the screen is not closed
        /// partway through the transition. If the await throws, Close is skipped.
        /// </summary>
        public override async Task CloseMainScreenAsync(CancellationToken token)
        {
            await _mainContent.PostStateMachineEventAsync("hide", token);
            Close();
        }
        
        /// <summary>
        /// Subscribers are notified first, then the machine receives bigBtnHide. With no
        /// subscribers the null-conditional call does nothing and the hide is still sent.
        /// </summary>
        private void OnHideTooltipClicked()
        {
            HideTooltipClicked?.Invoke();
            BigBtnFakeMachine_BigBtnHide();
        }
        
        /// <summary>
        /// Only toggles Visible on the get button; its click subscription and state machine are
        /// left unchanged.
        /// </summary>
        public void HideHowToButton()
        {
            _btnGet.Visible = false;
        }
        
        public void ShowHowToButton()
        {
            _btnGet.Visible = true;
        }
        
        /// <summary>
        /// Like the other send helpers below, this returns no task, so a caller cannot wait for the
        /// transition; CloseMainScreenAsync is the awaitable path.
        /// </summary>
        public void MainContent_Default()
        {
            _mainContent.StateMachine.SendEvent("default");
        }
        
        public void MainContent_Show()
        {
            _mainContent.StateMachine.SendEvent("show");
        }
        
        public void MainContent_Hide()
        {
            _mainContent.StateMachine.SendEvent("hide");
        }
        
        public void LeaderboardMachine_LeaderboardStatic()
        {
            _leaderboardMachine.StateMachine.SendEvent("leaderboardStatic");
        }
        
        public void LeaderboardMachine_MissionDefault()
        {
            _leaderboardMachine.StateMachine.SendEvent("missionDefault");
        }
        
        public void LeaderboardMachine_MissionShow()
        {
            _leaderboardMachine.StateMachine.SendEvent("missionShow");
        }
        
        public void LeaderboardMachine_MissionHide()
        {
            _leaderboardMachine.StateMachine.SendEvent("missionHide");
        }
        
        /// <summary>
        /// Sends up to the button's own state machine rather than to mainContent.
        /// </summary>
        public void BtnClose_Up()
        {
            _btnClose.StateMachine.SendEvent("up");
        }
        
        public void TabMyLegion_Up()
        {
            _tabMyLegion.StateMachine.SendEvent("up");
        }
        
        public void BtnGet_Up()
        {
            _btnGet.StateMachine.SendEvent("up");
        }
        
        public void BtnInfo_Up()
        {
            _btnInfo.StateMachine.SendEvent("up");
        }
        
        public void BigBtnFakeMachine_Default()
        {
            _bigBtnFakeMachine.StateMachine.SendEvent("default");
        }
        
        public void BigBtnFakeMachine_BigBtnShow()
        {
            _bigBtnFakeMachine.StateMachine.SendEvent("bigBtnShow");
        }
        
        public void BigBtnFakeMachine_BigBtnHide()
        {
            _bigBtnFakeMachine.StateMachine.SendEvent("bigBtnHide");
        }
        
        public void BigBtnFake_Up()
        {
            _bigBtnFake.StateMachine.SendEvent("up");
        }
        
        /// <summary>
        /// Lookups go parent first. mainContent comes from the scene object; its children come
        /// next; then the children of placeholders and the skin holders inside each button. Every
        /// child lookup therefore uses a parent already assigned, and moving a line above its
        /// parent's lookup would dereference a null field.
        /// </summary>
        protected override void InitializeComponents()
        {
            _mainContent = _sceneObject.FindById<ControlNode>("mainContent");
            _placeholders = _mainContent.FindById<RenderStatesNode>("placeholders");
            _btnClose = _mainContent.FindById<ButtonNode>("btnClose");
            _tabMyLegion = _mainContent.FindById<ButtonNode>("tabMyLegion");
            _btnGet = _mainContent.FindById<ButtonNode>("btnGet");
            _btnInfo = _mainContent.FindById<ButtonNode>("btnInfo");
            _bigBtnFakeMachine = _mainContent.FindById<ControlNode>("bigBtnFakeMachine");
            _bgHolder = _placeholders.FindById<ContainerNode>("bgHolder");
            _bannerHolder = _placeholders.FindById<ContainerNode>("bannerHolder");
            _bannerCoverHolder = _placeholders.FindById<ContainerNode>("bannerCoverHolder");
            _leaderboardMachine = _placeholders.FindById<ControlNode>("leaderboardMachine");
            _logoHolder = _placeholders.FindById<ContainerNode>("logoHolder");
            _legionTitleHolder = _placeholders.FindById<ContainerNode>("legionTitleHolder");
            _bottomDecorationHolder = _placeholders.FindById<ContainerNode>("bottomDecorationHolder");
            _topDecorationHolder = _placeholders.FindById<ContainerNode>("topDecorationHolder");
            _progressBarHolder = _placeholders.FindById<ContainerNode>("progressBarHolder");
            _timerPlaceholder = _placeholders.FindById<ContainerNode>("timerPlaceholder");
            _btnCloseRHolder = _btnClose.FindById<ContainerNode>("btnCloseRHolder");
            _btnClosePHolder = _btnClose.FindById<ContainerNode>("btnClosePHolder");
            _btnCloseHHolder = _btnClose.FindById<ContainerNode>("btnCloseHHolder");
            _tabRegularHolder = _tabMyLegion.FindById<SpriteNode>("tabRegularHolder");
            _tabMain = _tabMyLegion.FindById<BitmapTextNode>("tabMain");
            _tabPressedHolder = _tabMyLegion.FindById<SpriteNode>("tabPressedHolder");
            _tabHoverHolder = _tabMyLegion.FindById<SpriteNode>("tabHoverHolder");
            _btnGetRHolder = _btnGet.FindById<ContainerNode>("btnGetRHolder");
            _btnGetPHolder = _btnGet.FindById<ContainerNode>("btnGetPHolder");
            _btnGetHHolder = _btnGet.FindById<ContainerNode>("btnGetHHolder");
            _btnInfoRHolder = _btnInfo.FindById<ContainerNode>("btnInfoRHolder");
            _btnInfoPHolder = _btnInfo.FindById<ContainerNode>("btnInfoPHolder");
            _btnInfoHHolder = _btnInfo.FindById<ContainerNode>("btnInfoHHolder");
            _bigBtnFake = _bigBtnFakeMachine.FindById<ButtonNode>("bigBtnFake");
            _leaderboardHolder = _leaderboardMachine.FindById<ContainerNode>("leaderboardHolder");
            // The base call comes last, after every field has been set.
            base.InitializeComponents();
        }
        
        /// <summary>
        /// Names the event strings used above. The send methods pass the same strings as literals,
        /// so renaming a state means changing both places.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string LeaderboardStatic = "leaderboardStatic";
            public const string MissionDefault = "missionDefault";
            public const string MissionShow = "missionShow";
            public const string MissionHide = "missionHide";
            public const string Up = "up";
            public const string BigBtnShow = "bigBtnShow";
            public const string BigBtnHide = "bigBtnHide";
        }
    }
}
