/*
 * Wraps the sticky stage scene object of the quest center popup. It finds the stage's
 * state-machine nodes, relays the stage button's click as StageClicked, writes the milestone
 * amount, and offers one method per state event. Four nodes take events: the stage itself, the
 * gift-prime node and the lock node nested under it, and the stage button. The plain methods send
 * an event and return, while the _Async variants post the same event names and hand back a Task.
 * InitializeComponents must assign the nodes before OnInitialize or any state method touches them.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter
{
    [SceneResource("QuestCenter/MainPopup/stickyStage.object", AsyncStates.Required)]
    public class QuestCenterStickyStageUiControl : UiControl
    {
        #region Protected Fields

        /// <summary>
        /// _stageStates is the root of every lookup; each other field is found beneath it, either
        /// directly or through _milestoneStage or _stageLockStates.
        /// </summary>
        protected ControlNode _stageStates;
        protected ContainerNode _milestoneStage;
        protected ControlNode _giftPrimeStates;
        protected ControlNode _stageLockStates;
        protected ButtonNode _stageBtn;
        protected BitmapTextNode _milestoneStageAmount;
        protected SpriteNode _lock;

        #endregion

        #region Public Events

        /// <summary>
        /// Raised with no arguments on each click of _stageBtn; it is null when nobody has
        /// subscribed, hence the null-conditional invoke.
        /// </summary>
        public event Action StageClicked;

        #endregion

        public QuestCenterStickyStageUiControl(AbstractNode rootNode)
            : base(rootNode)
        { }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The lambda reads StageClicked at click time, so handlers added after initialization
            // still receive clicks; it relies on _stageBtn already being set by
            // InitializeComponents.
            _stageBtn.Clicked += () =>
            {
                StageClicked?.Invoke();
            };
        }

        public void SetMilestoneAmount(int amount)
        {
            // Uses the plain int formatting with no shortening or grouping, e.g. 1500 becomes
            // "1500".
            _milestoneStageAmount.TextRenderer.Text = amount.ToString();
        }

        #region Public Methods

        /// <summary>
        /// Event names shared by all four state machines; Locked and Unlocked are sent to both the
        /// gift-prime node and the lock node.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Show = "show";
            public const string Static = "static";
            public const string Hide = "hide";
            public const string Locked = "locked";
            public const string Unlocked = "unlocked";
            public const string NoLock = "noLock";
            public const string Up = "up";
        }

        public void StageStates_Empty()
        {
            _stageStates.StateMachine.SendEvent(States.Empty);
        }

        public void StageStates_Show()
        {
            _stageStates.StateMachine.SendEvent(States.Show);
        }

        public void StageStates_Static()
        {
            _stageStates.StateMachine.SendEvent(States.Static);
        }

        public void StageStates_Hide()
        {
            _stageStates.StateMachine.SendEvent(States.Hide);
        }

        public void GiftPrimeStates_Locked()
        {
            _giftPrimeStates.StateMachine.SendEvent(States.Locked);
        }

        public void GiftPrimeStates_Unlocked()
        {
            _giftPrimeStates.StateMachine.SendEvent(States.Unlocked);
        }

        public void StageLockStates_Locked()
        {
            _stageLockStates.StateMachine.SendEvent(States.Locked);
        }

        public void StageLockStates_Unlocked()
        {
            _stageLockStates.StateMachine.SendEvent(States.Unlocked);
        }

        public void StageLockStates_NoLock()
        {
            _stageLockStates.StateMachine.SendEvent(States.NoLock);
        }

        public void StageBtn_Up()
        {
            _stageBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Posts the same name as States.Show; the default token passes no cancellation to
        /// PostStateMachineEventAsync.
        /// </summary>
        public Task StageStates_Show_Async(CancellationToken token = default(CancellationToken))
        {
            return _stageStates.PostStateMachineEventAsync("show", token);
        }

        public Task StageStates_Hide_Async(CancellationToken token = default(CancellationToken))
        {
            return _stageStates.PostStateMachineEventAsync("hide", token);
        }

        public Task GiftPrimeStates_Unlocked_Async(CancellationToken token = default(CancellationToken))
        {
            return _giftPrimeStates.PostStateMachineEventAsync("unlocked", token);
        }

        public Task StageLockStates_Locked_Async(CancellationToken token = default(CancellationToken))
        {
            return _stageLockStates.PostStateMachineEventAsync("locked", token);
        }

        public Task StageLockStates_Unlocked_Async(CancellationToken token = default(CancellationToken))
        {
            return _stageLockStates.PostStateMachineEventAsync("unlocked", token);
        }

        #endregion

        #region Protected Methods

        protected override void InitializeComponents()
        {
            // Order matters: each lookup searches under a node assigned above it, so _stageStates
            // must come first, _milestoneStage before _milestoneStageAmount, and _stageLockStates
            // before _lock.
            this._stageStates = _sceneObject.FindById<ControlNode>("stageStates");
            this._milestoneStage = _stageStates.FindById<ContainerNode>("milestoneStage");
            this._giftPrimeStates = _stageStates.FindById<ControlNode>("giftPrimeStates");
            this._stageLockStates = _stageStates.FindById<ControlNode>("stageLockStates");
            this._stageBtn = _stageStates.FindById<ButtonNode>("stageBtn");
            this._milestoneStageAmount = _milestoneStage.FindById<BitmapTextNode>("milestoneStageAmount");
            this._lock = _stageLockStates.FindById<SpriteNode>("lock");
            // Base initialization runs only after every field has been assigned.
            base.InitializeComponents();
        }

        #endregion
    }
}
