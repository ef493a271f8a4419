using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Layout;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.Legions2.Leaderboard
{
    public partial class Legions2LeaderboardUiControl
    {
        /// <summary>
        /// LeaderboardMachine_Default
        /// </summary>
        public void LeaderboardMachine_Default()
        {
            _leaderboardMachine.StateMachine.SendEvent("default");
        }

        /// <summary>
        /// LeaderboardMachine_Show
        /// </summary>
        public void LeaderboardMachine_Show()
        {
            _leaderboardMachine.StateMachine.SendEvent("show");
        }

        /// <summary>
        /// LeaderboardMachine_Static
        /// </summary>
        public void LeaderboardMachine_Static()
        {
            _leaderboardMachine.StateMachine.SendEvent("static");
        }

        /// <summary>
        /// LeaderboardMachine_Hide
        /// </summary>
        public void LeaderboardMachine_Hide()
        {
            _leaderboardMachine.StateMachine.SendEvent("hide");
        }

        /// <summary>
        /// RankStates_ShowRank
        /// </summary>
        public void RankStates_ShowRank()
        {
            _rankStates.StateMachine.SendEvent("showRank");
        }

        /// <summary>
        /// RankStates_HideRank
        /// </summary>
        public void RankStates_HideRank()
        {
            _rankStates.StateMachine.SendEvent("hideRank");
        }

        /// <summary>
        /// StatesBtnRewards_HideBtn
        /// </summary>
        public void StatesBtnRewards_HideBtn()
        {
            _statesBtnRewards.StateMachine.SendEvent("hideBtn");
        }

        /// <summary>
        /// StatesBtnRewards_ShowBtn
        /// </summary>
        public void StatesBtnRewards_ShowBtn()
        {
            _statesBtnRewards.StateMachine.SendEvent("showBtn");
        }

        /// <summary>
        /// InfoBtnRewards_Up
        /// </summary>
        public void InfoBtnRewards_Up()
        {
            _infoBtnRewards.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// StickStates_Default
        /// </summary>
        public void StickStates_Default()
        {
            _stickStates.StateMachine.SendEvent("default");
        }

        /// <summary>
        /// StickStates_TopShow
        /// </summary>
        public void StickStates_TopShow()
        {
            _stickStates.StateMachine.SendEvent("topShow");
        }

        /// <summary>
        /// StickStates_BottomShow
        /// </summary>
        public void StickStates_BottomShow()
        {
            _stickStates.StateMachine.SendEvent("bottomShow");
        }

        /// <summary>
        /// NextRMachine_Default
        /// </summary>
        public void NextRMachine_Default()
        {
            _nextRMachine.StateMachine.SendEvent("default");
        }

        /// <summary>
        /// NextRMachine_Show
        /// </summary>
        public void NextRMachine_Show()
        {
            _nextRMachine.StateMachine.SendEvent("show");
        }

        /// <summary>
        /// NextRMachine_Hide
        /// </summary>
        public void NextRMachine_Hide()
        {
            _nextRMachine.StateMachine.SendEvent("hide");
        }

        /// <summary>
        /// FinalRMachine_Default
        /// </summary>
        public void FinalRMachine_Default()
        {
            _finalRMachine.StateMachine.SendEvent("default");
        }

        /// <summary>
        /// FinalRMachine_ShowReward
        /// </summary>
        public void FinalRMachine_ShowReward()
        {
            _finalRMachine.StateMachine.SendEvent("showReward");
        }

        /// <summary>
        /// FinalRMachine_ShowMilestone
        /// </summary>
        public void FinalRMachine_ShowMilestone()
        {
            _finalRMachine.StateMachine.SendEvent("showMilestone");
        }

        /// <summary>
        /// BtnFake_Up
        /// </summary>
        public void BtnFake_Up()
        {
            _btnFake.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// PositionMachine_Default
        /// </summary>
        public void PositionMachine_Default()
        {
            _positionMachine.StateMachine.SendEvent("default");
        }

        /// <summary>
        /// PositionMachine_GoldPosition
        /// </summary>
        public void PositionMachine_GoldPosition()
        {
            _positionMachine.StateMachine.SendEvent("goldPosition");
        }

        /// <summary>
        /// PositionMachine_SilverPosition
        /// </summary>
        public void PositionMachine_SilverPosition()
        {
            _positionMachine.StateMachine.SendEvent("silverPosition");
        }

        /// <summary>
        /// PositionMachine_BronzePosition
        /// </summary>
        public void PositionMachine_BronzePosition()
        {
            _positionMachine.StateMachine.SendEvent("bronzePosition");
        }

        /// <summary>
        /// PositionMachine_UserPosition
        /// </summary>
        public void PositionMachine_UserPosition()
        {
            _positionMachine.StateMachine.SendEvent("userPosition");
        }

        /// <summary>
        /// ScrollBtnStates_Up
        /// </summary>
        public void ScrollBtnStates_Up()
        {
            _scrollBtnStates.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// ScrollBtnStates_Down
        /// </summary>
        public void ScrollBtnStates_Down()
        {
            _scrollBtnStates.StateMachine.SendEvent("down");
        }

        protected override void InitializeComponents()
        {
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
            _rankStates = _navigation.FindById<ControlNode>("rankStates");
            _legionnaires = _navigation.FindById<BitmapTextNode>("legionnaires");
            _finalReward = _navigation.FindById<BitmapTextNode>("finalReward");
            _statesBtnRewards = _navigation.FindById<ControlNode>("statesBtnRewards");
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
            _scrollBarContainer = _scrollBtnStates.FindById<ColorCorrectionNode>("ScrollBarContainer");
            _rank = _rankStates.FindById<BitmapTextNode>("rank");
            _infoBtnRewards = _statesBtnRewards.FindById<ButtonNode>("infoBtnRewards");
            _userPosition = _numberPosition.FindById<BitmapTextNode>("userPosition");
            _scrollBar = _scrollBarContainer.FindById<NinePatchScrollBarNode>("ScrollBar");
            base.InitializeComponents();
        }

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
        protected ControlNode _rankStates;
        protected BitmapTextNode _legionnaires;
        protected BitmapTextNode _finalReward;
        protected ControlNode _statesBtnRewards;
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
        protected BitmapTextNode _rank;
        protected ButtonNode _infoBtnRewards;
        protected BitmapTextNode _userPosition;
        protected NinePatchScrollBarNode _scrollBar;
    }
}
