/*
 * Wraps the challenge showroom scene object. InitializeComponents resolves named nodes into
 * protected fields, and the public methods send string events from States to the state machines of
 * the container, the reward info panel and the two year arrow buttons. OnInitialize hides the year
 * picker and the shadow, so it needs those fields to be resolved already.
 * LoadingChallengeContainer adds a loading overlay that it creates asynchronously, centres inside
 * the group holder and disposes with itself.
 */
using ZALVETIA.Common.Model.UserCenter.ChallengeShowroom;
using ZALVETIA.Common.UI.UserInterface.UserCenter.ChallengeShowroom;
using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;
using Monosyne;
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.Models;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System;
using System.Threading.Tasks;
using Slots.Common.API;
using Slots.Common.Authentication;

#pragma warning disable CS3013

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom
{
    [SceneResource("ChallengeShowroom/ShowroomPopup/ChallengeScene.object", AsyncStates.Optional)]
    public class ChallengeContainerUiControl : UiControl, IChallengeContainer
    {
        /// <summary>
        /// The fields are protected so derived controls can use them. Each one stays null until
        /// InitializeComponents has run.
        /// </summary>
        protected ControlNode _challengeContainer;
        protected ControlNode _yearPicker;
        protected ControlNode _swipeTooltipHolder;
        protected RenderStatesNode _groupHolder;
        protected ControlNode _rewardInfo;
        protected ContainerNode _shadow;
        protected ButtonNode _yearDown;
        protected ButtonNode _yearUp;
        protected ControlNode _yearHolder;
        protected BitmapTextNode _rewardCoins;
        protected BitmapTextNode _rewardDate;

        public ChallengeContainerUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// By default the year picker and the shadow start hidden. MedalChallengeContainer shows
        /// the shadow again after this base call.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _yearPicker.Hidden = true;
            _shadow.Hidden = true;
        }

        /// <summary>
        /// Each Node_State method sends the matching States constant to that node's state machine
        /// and does nothing else.
        /// </summary>
        public void ChallengeContainer_Init()
        {
            _challengeContainer.StateMachine.SendEvent(States.Init);
        }

        public void ChallengeContainer_Show()
        {
            _challengeContainer.StateMachine.SendEvent(States.Show);
        }

        public void ChallengeContainer_Hide()
        {
            _challengeContainer.StateMachine.SendEvent(States.Hide);
        }

        public void RewardInfo_InitReward()
        {
            _rewardInfo.StateMachine.SendEvent(States.InitReward);
        }

        public void RewardInfo_ShowReward()
        {
            _rewardInfo.StateMachine.SendEvent(States.ShowReward);
        }

        public void RewardInfo_HideReward()
        {
            _rewardInfo.StateMachine.SendEvent(States.HideReward);
        }

        /// <summary>
        /// Both arrow buttons share the same Dis and Up event ids.
        /// </summary>
        public void YearDown_Dis()
        {
            _yearDown.StateMachine.SendEvent(States.Dis);
        }

        public void YearDown_Up()
        {
            _yearDown.StateMachine.SendEvent(States.Up);
        }

        public void YearUp_Dis()
        {
            _yearUp.StateMachine.SendEvent(States.Dis);
        }

        public void YearUp_Up()
        {
            _yearUp.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Parents are found before their children, because _groupHolder, _rewardInfo, _shadow and
        /// the year and reward nodes are searched for inside _challengeContainer, _yearPicker and
        /// _rewardInfo. All nodes are resolved before base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _challengeContainer = _sceneObject.FindById<ControlNode>("ChallengeContainer");
            _yearPicker = _sceneObject.FindById<ControlNode>("YearPicker");
            _swipeTooltipHolder = _sceneObject.FindById<ControlNode>("SwipeTooltipHolder");
            _groupHolder =_challengeContainer.FindById<RenderStatesNode>("GroupHolder");
            _rewardInfo =_challengeContainer.FindById<ControlNode>("RewardInfo");
            _shadow =_challengeContainer.FindById<ContainerNode>("shadow");
            _yearDown =_yearPicker.FindById<ButtonNode>("YearDown");
            _yearUp =_yearPicker.FindById<ButtonNode>("YearUp");
            _yearHolder =_yearPicker.FindById<ControlNode>("YearHolder");
            _rewardCoins =_rewardInfo.FindById<BitmapTextNode>("RewardCoins");
            _rewardDate =_rewardInfo.FindById<BitmapTextNode>("RewardDate");

            base.InitializeComponents();
        }

        /// <summary>
        /// Explicit interface implementation that exposes the base Root as the container root.
        /// </summary>
        AbstractNode IContainerRoot.Root => base.Root;

        /// <summary>
        /// These strings must match the event and state ids defined in the scene's state machines.
        /// Both SendEvent and the state lookups in derived classes depend on them.
        /// </summary>
        public static class States
        {
            public const string Init = "init";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string InitReward = "init_reward";
            public const string ShowReward = "show_reward";
            public const string HideReward = "hide_reward";
            public const string Dis = "dis";
            public const string Up = "up";
        }
    }

    public class LoadingChallengeContainer : ChallengeContainerUiControl, ILoadingChallengeContainer
    {
        private readonly IUiControlFactory _uiControlFactory;
        private UserInterface.Overlay.LoadingOverlayUiControl _loadingOverlay;
        private IShowroomPopup _showroomPopup;

        public LoadingChallengeContainer(AbstractNode rootNode, IUiControlFactory uiControlFactory) : base(rootNode)
        {
            _uiControlFactory = uiControlFactory;
        }
        
        /// <summary>
        /// Uses _groupHolder, so it needs InitializeComponents to have run. The overlay is placed
        /// at the midpoint of the holder's bounding rect: an 800 by 600 holder gives position (400,
        /// 300).
        /// </summary>
        public async Task InitializeAsync()
        {
            _loadingOverlay = await _uiControlFactory.CreateAndInitializeAsync<UserInterface.Overlay.LoadingOverlayUiControl>();
            _groupHolder.AddChild(_loadingOverlay);
            _loadingOverlay.TransformModel.Position = new Vector2D((_groupHolder.BoundingRect.Width / 2f), (_groupHolder.BoundingRect.Height / 2f));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional lets Dispose run even when InitializeAsync was never called
                // or never finished.
                _loadingOverlay?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Declares the explicit Root implementation again for this class's own interface list.
        /// </summary>
        AbstractNode IContainerRoot.Root => base.Root;
    }
}
