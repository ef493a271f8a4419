/*
 * Wraps the quest center popup scene. It resolves the animated root and the holders where tabs,
 * pages, timer, logo, stage, swap counter, theme and top-level content are placed, relays the
 * close and info buttons as events, and forwards named events to the popup, background and button
 * state machines. The Close override does nothing and back navigation just returns true. Within
 * this class, base.Close is reached only through CloseWithAnimationAsync, which plays hide first.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter {
    [SceneResource("QuestCenter/MainPopup/scene.object", AsyncStates.DoNotPreload)]
    public class QuestCenterMainPopup : PopupV3Layout<Unit>, IQuestCenterEntityContainer {
        /// <summary>
        /// Root state machine for show, hide and empty; all other nodes are looked up under it.
        /// </summary>
        protected ControlNode                 _popupAnim;
        protected ContainerNode               _themeBg;
        protected ControlNode                 _bgStates;
        protected LinearLayoutGroupNode       _tabHolder;
        protected ContainerNode               _pageHolder;
        protected ButtonNode                  _infoBtn;
        protected ContainerNode               _logoHolder;
        protected ButtonNode                  _closeBtn;
        protected ContainerNode               _swapHolder;
        protected ContainerNode               _timerHolder;
        protected ContainerNode               _stageHolder;
        protected ContainerNode               _alwaysOnTopHolder;

        public LinearLayoutGroupNode TabsHolder => _tabHolder;
        
        public ContainerNode PageHolder => _pageHolder;

        public ContainerNode TimerHolder => _timerHolder;

        public ContainerNode AlwaysOnTopHolder => _alwaysOnTopHolder;

        public ContainerNode LogoHolder => _logoHolder;

        public ContainerNode StickyStageHolder => _stageHolder;

        public ContainerNode SwapCounterHolder => _swapHolder;

        public ContainerNode ThemeHolder => _themeBg;

        public static class States {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Empty = "empty";
            public const string Purple = "purple";
            public const string Blue = "blue";
            public const string Up = "up";
        }
        
        /// <summary>
        /// Raised by the close button; the click only raises this event, so closing is left to
        /// subscribers.
        /// </summary>
        public event Action CloseClicked;
        public event Action InfoClicked;

        public QuestCenterMainPopup(ContainerNode node) : base(node) {
        }

        protected override void OnInitialize() {
            base.OnInitialize();

            // Each click handler forwards to its event, and with no subscriber the click has no
            // effect.
            _closeBtn.Clicked += () => CloseClicked?.Invoke();
            _infoBtn.Clicked += () => InfoClicked?.Invoke();
        }

        /// <summary>
        /// Awaits the task from posting hide on popupAnim before closing, and calls base.Close
        /// directly because the override below is empty.
        /// </summary>
        public async Task CloseWithAnimationAsync() {
            await _popupAnim.PostStateMachineEventAsync("hide");
            base.Close();
        }

        /// <summary>
        /// Returns true and closes nothing itself.
        /// </summary>
        public override bool OnNavigateBack() {
            return true;
        }

        /// <summary>
        /// Left empty, so calls to Close don't remove the popup; CloseWithAnimationAsync reaches
        /// the base implementation instead.
        /// </summary>
        public override void Close() {
            
        }

        public void PopupAnim_Show()
        {
            _popupAnim.StateMachine.SendEvent("show");
        }

        public void PopupAnim_Hide()
        {
            _popupAnim.StateMachine.SendEvent("hide");
        }

        public void PopupAnim_Empty()
        {
            _popupAnim.StateMachine.SendEvent("empty");
        }

        /// <summary>
        /// Selects the purple background variant on bgStates; BgStates_Blue selects the other one.
        /// </summary>
        public void BgStates_Purple()
        {
            _bgStates.StateMachine.SendEvent("purple");
        }

        public void BgStates_Blue()
        {
            _bgStates.StateMachine.SendEvent("blue");
        }

        public void InfoBtn_Up()
        {
            _infoBtn.StateMachine.SendEvent("up");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            _popupAnim = _sceneObject.FindById<ControlNode>("popupAnim");
            _themeBg = _popupAnim.FindById<ContainerNode>("themeBg");
            _bgStates = _popupAnim.FindById<ControlNode>("bgStates");
            _tabHolder = _popupAnim.FindById<LinearLayoutGroupNode>("tabHolder");
            _pageHolder = _popupAnim.FindById<ContainerNode>("pageHolder");
            _infoBtn = _popupAnim.FindById<ButtonNode>("infoBtn");
            _logoHolder = _popupAnim.FindById<ContainerNode>("logoHolder");
            // This id starts with a capital letter, unlike the other ids looked up here.
            _closeBtn = _popupAnim.FindById<ButtonNode>("CloseBtn");
            _swapHolder = _popupAnim.FindById<ContainerNode>("swapHolder");
            _timerHolder = _popupAnim.FindById<ContainerNode>("timerHolder");
            _stageHolder = _popupAnim.FindById<ContainerNode>("stageHolder");
            _alwaysOnTopHolder = _popupAnim.FindById<ContainerNode>("alwaysOnTopHolder");
            base.InitializeComponents();
        }
    }
}
