/*
 * Drives the race variant of the legions main screen: it binds named nodes from its scene object,
 * hands some of them to the base class, and switches between a leaderboard view and a rivalry
 * view. InitializeComponents fills every node field by looking each id up inside an already found
 * parent, and OnInitialize then passes holders to base properties, subscribes button clicks and
 * installs an event filter for the end of the show animation. Tab clicks first change tab states
 * and holder visibility, then raise the matching public event. Most other members send a single
 * named event to one node's state machine, and closing awaits two hide transitions in order before
 * calling Close.
 */
#region Using Directives

using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Legions.Helpers;
using Monosyne.Components;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
#endregion

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
    /// <summary>
    /// Ties the class to this scene object; every id looked up in InitializeComponents is searched
    /// for in the nodes it loads.
    /// </summary>
    [SceneResource("Legions2/MainScreen/MainScreenRace.object", AsyncStates.Lazy)]
    public class Legions2RaceMainScreen : LegionsMainScreenBase
    {
        #region UI Events

        /// <summary>
        /// Raised after ShowLeaderboardScreen has already run, so handlers see the leaderboard
        /// holders visible.
        /// </summary>
        public event System.Action MyLegionClicked;
        /// <summary>
        /// Raised after ShowRivalryScreen has already run, so handlers see the race holder visible.
        /// </summary>
        public event System.Action RivalryClicked;
        /// <summary>
        /// Raised when the popup button inside the pillar chests is clicked; no view switching
        /// happens first.
        /// </summary>
        public event System.Action RewardsBtnClicked;

        #endregion

        #region States

        //mainContentRace
        public static class States
        {
            /// <summary>
            /// These strings are event names sent to node state machines, and some are shared by
            /// several nodes, so Default, Show and Up mean different transitions depending on the
            /// node that receives them.
            /// </summary>
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";

            //legionNameStates
            public const string Badges = "badges";

            //holderBadgeStates
            public const string ShowDefault = "showDefault";

            //ribbonRank
            public const string ShowRibbon = "showRibbon";
            public const string HideRibbon = "hideRibbon";

            /// <summary>
            /// Sent to the two tabs and the button nodes; the tab switch pairs Active on one tab
            /// with Dis on the other.
            /// </summary>
            public const string Up = "up";
            public const string Active = "active";
            public const string Dis = "dis";

            //rewardsContainer
            public const string ShowIcon = "showIcon";
            public const string HideIcon = "hideIcon";

            //bigBtnFakeMachine
            public const string BigBtnShow = "bigBtnShow";
            public const string BigBtnHide = "bigBtnHide";

            //pillowRewardsStates
            public const string ShowPillow = "showPillow";
            public const string HidePillow = "hidePillow";

            
        }

        #endregion

        #region Parts

        /// <summary>
        /// Root of most of the screen and the parent used to find the buttons, placeholders and
        /// rewards container; its state machine carries the show and hide transitions.
        /// </summary>
        protected ControlNode _mainContentRace;

        #endregion

        #region Nodes
        //root 
        protected ControlNode _pillowRewardsStates;

        /// <summary>
        /// Parent of the background, content, title and legion badge holders found in
        /// InitializeComponents.
        /// </summary>
        protected RenderStatesNode _placeholders;
        protected ButtonNode _btnClose;
        protected ButtonNode _tabRivalry;
        protected ButtonNode _tabMyLegion;
        protected ButtonNode _btnGet;
        protected ButtonNode _btnInfo;
        protected ControlNode _rewardsContainer;
        protected ControlNode _bigBtnFakeMachine;
        /// <summary>
        /// Sits under _pillowRewardsStates and holds the pillow rewards container and the popup
        /// button.
        /// </summary>
        protected RenderStatesNode _pillar_chests;

        #endregion

        #region Placeholders

        protected ContainerNode _bgHolder;
        protected ContainerNode _mainContainerHolder;
        protected ContainerNode _rivalryContent;
        //legionNameStates 
        protected ControlNode _legionNameStates;
        //holderBadgeStates
        protected ControlNode _holderBadgeStates;
        //ribbonRank
        protected ControlNode _ribbonRank;
        
        protected ContainerNode _bottomDecorationHolder;
        protected ContainerNode _topDecorationHolder;
        protected ContainerNode _bgTitleMissionHolder;
        protected LinearLayoutGroupNode _titleContainer;
        protected ContainerNode _timerPlaceholder;
        protected ContainerNode _bannerHolder;
        protected ContainerNode _btnCloseRHolder;
        protected ContainerNode _btnClosePHolder;
        protected ContainerNode _btnCloseHHolder;
        protected ContainerNode _btnGetRHolder;
        protected ContainerNode _btnGetPHolder;
        protected ContainerNode _btnGetHHolder;
        protected ContainerNode _btnInfoRHolder;
        protected ContainerNode _btnInfoHHolder;
        protected ContainerNode _btnInfoPHolder;
        protected ContainerNode _reward;
        protected ButtonNode _bigBtnFake;
        protected ContainerNode _legionsPillowRewards;
        protected ButtonNode _btnOpenPopup;
        //tabs stuff
        protected BitmapTextNode _tabRivalrytabMain;
        /// <summary>
        /// Both tab texts use the id "tabMain"; they are told apart only by which tab they were
        /// searched in.
        /// </summary>
        protected BitmapTextNode _tabMyLegiontabMain;
        protected ContainerNode _tabRivalrytabPressedHolder;
        protected ContainerNode _tabMyLegiontabPressedHolder;
        protected ContainerNode _tabRivalrytabHoverHolder;
        protected ContainerNode _tabMyLegiontabHoverHolder;
        //leagcy stuff
        protected ContainerNode _bgHolderNameOfLegion;
        protected BitmapTextNode _legionsName;
        protected ContainerNode _holderBadgeRace;
        protected ContainerNode _holderRibbonRank;
        protected BitmapTextNode _rankOfLegion;
        protected ContainerNode _iconSKUHolder;
        protected ContainerNode _legionsRewardHolder;

        #endregion

        public Legions2RaceMainScreen(ContainerNode node) : base(node)
        { }

        /// <summary>
        /// Every node field must already be set by InitializeComponents, since the subscriptions
        /// and the filter below dereference them.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            BackgroundHolder = _bgHolder;
            TopBackgroundHolder = _topDecorationHolder;
            BottomBackgroundHolder = _bottomDecorationHolder;
            BtnCloseHHolder = _btnCloseHHolder;
            BtnClosePHolder = _btnClosePHolder;
            // The pressed and hover holders for the close button are each assigned twice from the
            // same node, under two property names.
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

            _btnClose.Clicked += OnCloseBtnClicked;
            // The get button's click goes to the base handler named for a how-to action.
            _btnGet.Clicked += OnHowToBtnClicked;
            _btnInfo.Clicked += OnInfoBtnClicked;
            _tabRivalry.Clicked += OnRivalryTabClicked;
            _tabMyLegion.Clicked += OnMyLegionTabClicked;
            _btnOpenPopup.Clicked += OnOpenRewardsPopupBtnClicked;

            // Clearing first leaves this filter as the only one on the main content, so running
            // initialization again does not stack handlers.
            _mainContentRace.EventFilters.Clear();
            _mainContentRace.EventFilters.Add(new EventFilterByEventName("showAnimationHasEnded", OnIntroAnimationHasEnded));

            // The pillow rewards start visible and in the showPillow state as soon as the screen
            // initializes.
            _legionsPillowRewards.Visible = true;
            PillowRewardsStates_ShowPillow();
        }

        #region On UI Event

        private void OnOpenRewardsPopupBtnClicked()
        {
            RewardsBtnClicked?.Invoke();
        }

        private void OnMyLegionTabClicked()
        {
            // Switching the view before raising the event means a subscriber that reads holder
            // visibility sees the new layout.
            ShowLeaderboardScreen();
            MyLegionClicked?.Invoke();
        }

        private void OnRivalryTabClicked()
        {
            ShowRivalryScreen();
            RivalryClicked?.Invoke();
        }

        #endregion

        #region API

        /// <summary>
        /// Rivalry content; shown only by ShowRivalryScreen and hidden by ShowLeaderboardScreen.
        /// </summary>
        public ContainerNode RaceHolder => _rivalryContent;

        /// <summary>
        /// Leaderboard content; visible together with the legions reward holder in the leaderboard
        /// view.
        /// </summary>
        public ContainerNode LeaderBoardHolder => _mainContainerHolder;

        public ContainerNode MyLegionTabHover => _tabMyLegiontabHoverHolder;

        public ContainerNode RivalryTabHover => _tabRivalrytabHoverHolder;

        public ContainerNode LegionsRewardHolder => _legionsRewardHolder;
        public ContainerNode LegionsPillowHolder => _legionsPillowRewards;

        public ContainerNode BgTitleMissionHolder => _bgTitleMissionHolder;

        public ContainerNode IconSkuHolder => _iconSKUHolder;

        public ContainerNode RankRibbonHolder => _holderRibbonRank;
        public ContainerNode LegionNameBackgroundHolder => _bgHolderNameOfLegion;
        public ContainerNode BadgeHolder => _holderBadgeRace;

        /// <summary>
        /// The rewards container state is left as it is here, unlike ShowRivalryScreen, which may
        /// reset it.
        /// </summary>
        public void ShowLeaderboardScreen()
        {
            TabMyLegion_Active();
            TabRivalry_Dis();
            LegionsRewardHolder.Visible = true;
            LeaderBoardHolder.Visible = true;
            RaceHolder.Visible = false;
        }

        public void ShowRivalryScreen()
        {
            TabRivalry_Active();
            TabMyLegion_Dis();
            LeaderBoardHolder.Visible = false;
            LegionsRewardHolder.Visible = false;
            // Resets the rewards container only when it shows its icon; from hideIcon or default
            // no event is sent, so its current state is kept.
            if (_rewardsContainer.IsInState(States.ShowIcon))
            {
                RewardsContainer_Default();
            }

            RaceHolder.Visible = true;
        }

        /// <summary>
        /// Sends hideIcon only from showIcon, so calling it in the default state leaves that state
        /// alone.
        /// </summary>
        public void HideRewardsContainer()
        {
            if (_rewardsContainer.IsInState(States.ShowIcon))
            {
                RewardsContainer_HideIcon();
            }
        }

        /// <summary>
        /// Skips the send when the icon already shows, so repeated calls post nothing; from default
        /// or hideIcon it sends showIcon.
        /// </summary>
        public void ShowRewardsContainer()
        {
            if (!_rewardsContainer.IsInState(States.ShowIcon))
            {
                RewardsContainer_ShowIcon();
            }
        }


        /// <summary>
        /// Only starts the show transition; the end of that animation is reported through the
        /// showAnimationHasEnded filter set in OnInitialize.
        /// </summary>
        public override void ShowMainScreen()
        {
            MainContentRace_Show();
        }


        /// <summary>
        /// A rank of 0 hides the ribbon and returns before the text is set, so the previous rank
        /// text stays in the node; any other value, negative included, shows the ribbon and is
        /// converted for display.
        /// </summary>
        public void ShowCurrentLegionsRank(int rank)
        {
            if (rank == 0)
            {
                _holderRibbonRank.Visible = false;
                return;
            }
            _holderRibbonRank.Visible = true;
            _rankOfLegion.TextRenderer.Text = LegionsUiConverter.IntToOrdinal(rank);
        }

        /// <summary>
        /// Kept as a named entry point for callers; it only sends showDefault to the badge holder
        /// machine.
        /// </summary>
        public void SetDefaultBadge()
        {
            HolderBadgeStates_ShowDefault();
        }

        /// <summary>
        /// A null name is ignored and the earlier text is kept, while an empty string is written
        /// and clears the label.
        /// </summary>
        public void SetLegionsName(string name)
        {
            if (name == null)
                return;
            _legionsName.TextRenderer.Text = name;
        }
        /// <summary>
        /// The steps run strictly in sequence: the pillow hide finishes, then the main content hide
        /// finishes, and only then is Close called; if either awaited call throws, Close is not
        /// reached.
        /// </summary>
        public override async Task CloseMainScreenAsync(CancellationToken token)
        {
            // Uses the awaitable post, unlike the SendEvent helpers below, so the method waits for
            // this transition before the next one.
            await _pillowRewardsStates.PostStateMachineEventAsync(States.HidePillow, token);
            await _mainContentRace.PostStateMachineEventAsync(States.Hide, token);
            Close();
        }

        #endregion

        #region Fsm Stuff

        //mainContentRace
        public void MainContentRace_Default()
        {
            // Each helper in this section sends one event to one node's state machine and returns
            // nothing the caller can await.
            _mainContentRace.StateMachine.SendEvent(States.Default);
        }

        public void MainContentRace_Show()
        {
            _mainContentRace.StateMachine.SendEvent(States.Show);
        }

        public void MainContentRace_Hide()
        {
            _mainContentRace.StateMachine.SendEvent(States.Hide);
        }

        //legionNameStates
        public void LegionNameStates_Show()
        {
            // Drives the legion name holder that contains the name background and the legion name
            // text.
            _legionNameStates.StateMachine.SendEvent(States.Show);
        }

        public void LegionNameStates_Hide()
        {
            _legionNameStates.StateMachine.SendEvent(States.Hide);
        }

        public void HolderBadgeStates_Badges()
        {
            // Moves the badge holder out of the default badge; SetDefaultBadge is the counterpart
            // that sends showDefault.
            _holderBadgeStates.StateMachine.SendEvent(States.Badges);
        }

        public void HolderBadgeStates_ShowDefault()
        {
            _holderBadgeStates.StateMachine.SendEvent(States.ShowDefault);
        }

        //ribbonRank
        public void RibbonRank_ShowRibbon()
        {
            // Drives the rank ribbon container, whose holder is also shown or hidden directly by
            // ShowCurrentLegionsRank.
            _ribbonRank.StateMachine.SendEvent(States.ShowRibbon);
        }

        public void RibbonRank_HideRibbon()
        {
            _ribbonRank.StateMachine.SendEvent(States.HideRibbon);
        }

        //btnClose
        public void BtnClose_Up()
        {
            // Sends the shared Up event to the close button's own state machine.
            _btnClose.StateMachine.SendEvent(States.Up);
        }

        //tabRivalry
        public void TabRivalry_Up()
        {
            _tabRivalry.StateMachine.SendEvent(States.Up);
        }

        public void TabRivalry_Active()
        {
            // Paired with TabMyLegion_Dis in ShowRivalryScreen so only one tab is active at a
            // time.
            _tabRivalry.StateMachine.SendEvent(States.Active);
        }

        public void TabRivalry_Dis()
        {
            _tabRivalry.StateMachine.SendEvent(States.Dis);
        }


        //tabMyLegion
        public void TabMyLegion_Up()
        {
            _tabMyLegion.StateMachine.SendEvent(States.Up);
        }

        public void TabMyLegion_Active()
        {
            // Paired with TabRivalry_Dis in ShowLeaderboardScreen.
            _tabMyLegion.StateMachine.SendEvent(States.Active);
        }

        public void TabMyLegion_Dis()
        {
            _tabMyLegion.StateMachine.SendEvent(States.Dis);
        }

        //btnGet
        public void BtnGet_Up()
        {
            _btnGet.StateMachine.SendEvent(States.Up);
        }

        //btnInfo
        public void BtnInfo_Up()
        {
            _btnInfo.StateMachine.SendEvent(States.Up);
        }

        //rewardsContainer
        public void RewardsContainer_Default()
        {
            // Called by ShowRivalryScreen when the container is in showIcon.
            _rewardsContainer.StateMachine.SendEvent(States.Default);
        }

        public void RewardsContainer_ShowIcon()
        {
            // Called by ShowRewardsContainer only when the container is not already in showIcon.
            _rewardsContainer.StateMachine.SendEvent(States.ShowIcon);
        }

        public void RewardsContainer_HideIcon()
        {
            // Called by HideRewardsContainer only from showIcon.
            _rewardsContainer.StateMachine.SendEvent(States.HideIcon);
        }

        //bigBtnFakeMachine
        public void BigBtnFakeMachine_Default()
        {
            _bigBtnFakeMachine.StateMachine.SendEvent(States.Default);
        }

        public void BigBtnFakeMachine_BigBtnShow()
        {
            // Drives the state machine that wraps the large button node; the button's own machine
            // is driven by BigBtnFake_Up.
            _bigBtnFakeMachine.StateMachine.SendEvent(States.BigBtnShow);
        }

        public void BigBtnFakeMachine_BigBtnHide()
        {
            _bigBtnFakeMachine.StateMachine.SendEvent(States.BigBtnHide);
        }

        //bigBtnFake
        public void BigBtnFake_Up()
        {
            _bigBtnFake.StateMachine.SendEvent(States.Up);
        }

        //pillowRewardsStates
        public void PillowRewardsStates_Default()
        {
            _pillowRewardsStates.StateMachine.SendEvent(States.Default);
        }

        public void PillowRewardsStates_ShowPillow()
        {
            // Sent once during OnInitialize, after the pillow container is made visible.
            _pillowRewardsStates.StateMachine.SendEvent(States.ShowPillow);
        }

        public void PillowRewardsStates_HidePillow()
        {
            // Fire-and-forget form of the hide that CloseMainScreenAsync awaits.
            _pillowRewardsStates.StateMachine.SendEvent(States.HidePillow);
        }

        //btnOpenPopup
        public void BtnOpenPopup_Up()
        {
            _btnOpenPopup.StateMachine.SendEvent(States.Up);
        }

        #endregion

        #region InitializeComponents method

        /// <summary>
        /// Lookup order matters: each FindById searches inside a node found by an earlier line, so
        /// a parent must be assigned before any of its children.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The two roots come straight from the scene object; every other node is reached
            // through one of them.
            _mainContentRace = _sceneObject.FindById<ControlNode>("mainContentRace");
            _pillowRewardsStates = _sceneObject.FindById<ControlNode>("pillowRewardsStates");
            _placeholders = _mainContentRace.FindById<RenderStatesNode>("placeholders");
            _btnClose = _mainContentRace.FindById<ButtonNode>("btnClose");
            _tabRivalry = _mainContentRace.FindById<ButtonNode>("tabRivalry");
            _tabMyLegion = _mainContentRace.FindById<ButtonNode>("tabMyLegion");
            _btnGet = _mainContentRace.FindById<ButtonNode>("btnGet");
            _btnInfo = _mainContentRace.FindById<ButtonNode>("btnInfo");
            _rewardsContainer = _mainContentRace.FindById<ControlNode>("rewardsContainer");
            _bigBtnFakeMachine = _mainContentRace.FindById<ControlNode>("bigBtnFakeMachine");
            // Looked up under the pillow states root, so the popup button and pillow container
            // depend on that root being found first.
            _pillar_chests = _pillowRewardsStates.FindById<RenderStatesNode>("pillar_chests");
            // The holders below come from the placeholders node, which itself was found inside the
            // main content.
            _bgHolder = _placeholders.FindById<ContainerNode>("bgHolder");
            _mainContainerHolder = _placeholders.FindById<ContainerNode>("mainContainerHolder");
            _rivalryContent = _placeholders.FindById<ContainerNode>("rivalryContent");
            _legionNameStates = _placeholders.FindById<ControlNode>("legionNameStates");
            _holderBadgeStates = _placeholders.FindById<ControlNode>("holderBadgeStates");
            _ribbonRank = _placeholders.FindById<ControlNode>("ribbonRank");
            _bottomDecorationHolder = _placeholders.FindById<ContainerNode>("bottomDecorationHolder");
            _topDecorationHolder = _placeholders.FindById<ContainerNode>("topDecorationHolder");
            _bgTitleMissionHolder = _placeholders.FindById<ContainerNode>("bgTitleMissionHolder");
            _titleContainer = _placeholders.FindById<LinearLayoutGroupNode>("titleContainer");
            _timerPlaceholder = _placeholders.FindById<ContainerNode>("timerPlaceholder");
            _bannerHolder = _placeholders.FindById<ContainerNode>("bannerHolder");
            // Regular, pressed and hover holders are searched inside their own button, so the same
            // pattern repeats for the get and info buttons.
            _btnCloseRHolder = _btnClose.FindById<ContainerNode>("btnCloseRHolder");
            _btnClosePHolder = _btnClose.FindById<ContainerNode>("btnClosePHolder");
            _btnCloseHHolder = _btnClose.FindById<ContainerNode>("btnCloseHHolder");
            _btnGetRHolder = _btnGet.FindById<ContainerNode>("btnGetRHolder");
            _btnGetPHolder = _btnGet.FindById<ContainerNode>("btnGetPHolder");
            _btnGetHHolder = _btnGet.FindById<ContainerNode>("btnGetHHolder");
            _btnInfoRHolder = _btnInfo.FindById<ContainerNode>("btnInfoRHolder");
            _btnInfoHHolder = _btnInfo.FindById<ContainerNode>("btnInfoHHolder");
            _btnInfoPHolder = _btnInfo.FindById<ContainerNode>("btnInfoPHolder");
            _reward = _rewardsContainer.FindById<ContainerNode>("reward");
            _bigBtnFake = _bigBtnFakeMachine.FindById<ButtonNode>("bigBtnFake");
            _legionsPillowRewards = _pillar_chests.FindById<ContainerNode>("legionsPillowRewards");
            _btnOpenPopup = _pillar_chests.FindById<ButtonNode>("btnOpenPopup");
            // Scoping each search to its tab is what lets two nodes with the id "tabMain" land in
            // separate fields.
            _tabRivalrytabMain = _tabRivalry.FindById<BitmapTextNode>("tabMain");
            _tabMyLegiontabMain = _tabMyLegion.FindById<BitmapTextNode>("tabMain");
            _tabRivalrytabPressedHolder = _tabRivalry.FindById<ContainerNode>("tabPressedHolder");
            _tabMyLegiontabPressedHolder = _tabMyLegion.FindById<ContainerNode>("tabPressedHolder");
            _tabRivalrytabHoverHolder = _tabRivalry.FindById<ContainerNode>("tabHoverHolder");
            _tabMyLegiontabHoverHolder = _tabMyLegion.FindById<ContainerNode>("tabHoverHolder");
            // These legion name, badge and ribbon parts live under state nodes that were found in
            // the placeholders above.
            _bgHolderNameOfLegion = _legionNameStates.FindById<ContainerNode>("bgHolderNameOfLegion");
            _legionsName = _legionNameStates.FindById<BitmapTextNode>("legionsName");
            _holderBadgeRace = _holderBadgeStates.FindById<ContainerNode>("holderBadgeRace");
            _holderRibbonRank = _ribbonRank.FindById<ContainerNode>("holderRibbonRank");
            _rankOfLegion = _ribbonRank.FindById<BitmapTextNode>("rankOfLegion");
            // The title container was typed as a layout group when found; this holder is searched
            // inside it.
            _iconSKUHolder = _titleContainer.FindById<ContainerNode>("iconSKUHolder");
            _legionsRewardHolder = _reward.FindById<ContainerNode>("legionsRewardHolder");

            // The base initialization runs last, after every field in this class has been
            // assigned.
            base.InitializeComponents();
        }

        #endregion
    }
}
