/*
 * Drives the legions banner: a control that animates in and out, shows a progress bar carrying a
 * ship marker and milestones, a countdown text and alternate status messages, and reports touches
 * on its content. InitializeComponents resolves the banner, content and messages nodes and their
 * descendants by id. OnInitialize makes the content's bounding rectangle the touchable area and
 * routes touches to OnTouched. Visual changes are events sent to the banner or messages state
 * machines; the async In and Out methods post the event and return the resulting Task, while the
 * other methods send it synchronously.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Legions.Helpers;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Rendering;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.Legions.Banner
{
    [SceneResource("Legions/Banner/scene.object")]
    public class LegionsBannerUiControl : UiControl
    {
        #region States

        /// <summary>
        /// Event names for the banner machine (Default, Shown, In, Out) and the messages machine
        /// (Default, NewMissionWillBeGenerated, TimeUp).
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Shown = "shown";
            public const string In = "in";
            public const string Out = "out";
            public const string NewMissionWillBeGenerated = "new_mission_will_be_generated";
            public const string TimeUp = "timeUp";
        }

        #endregion

        #region Init

        /// <summary>
        /// Holder nodes exposed for content placed from outside; MilestonesHolder returns the
        /// milestones line inside the content node.
        /// </summary>
        public ContainerNode ShipHolder => _shipHolder;
        public ContainerNode MessageBgHolder => _messageBgHolder;
        public ContainerNode MilestonesHolder => _milestonesLine;

        protected ControlNode _banner;

        #region Content

        protected ContainerNode _content;
        protected ControlNode _messages;

        protected ProgressBarNode _runProgressBar;
        protected ContainerNode _milestonesLine;


        protected ContainerNode _messageBgHolder;

        protected BitmapTextNode _timerNextChallenge;

        protected ContainerNode _ship;
        protected ContainerNode _shipHolder;


        #endregion


        public event Action OnTouched;

        #endregion

        public LegionsBannerUiControl(ContainerNode node) : base(node)
        {
        }


        public Task ShowInAnimationAsync(CancellationToken token)
        {
            // Unlike Banner_In, this posts the event and returns the task from
            // PostStateMachineEventAsync, passing the token on.
            return _banner.PostStateMachineEventAsync(States.In, token);
        }

        public Task ShowOutAnimationAsync(CancellationToken token)
        {
            return _banner.PostStateMachineEventAsync(States.Out, token);
        }

        public void Show()
        {
            Banner_Shown();
        }

        #region Overrides of UiControl

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The touch area is taken once from the content's bounding rectangle; nothing here
            // updates it if the content changes size later.
            TouchableArea = _content.BoundingRect;
            TouchEvent += OnBannerTouched;

        }

        private void OnBannerTouched(WidgetNode node, AbstractTouchEvent touchEvent)
        {
            // Only TouchEvent instances raise OnTouched; other AbstractTouchEvent kinds reaching
            // this handler are ignored.
            if (touchEvent is TouchEvent)
            {
                OnTouched?.Invoke();
            }
        }

        public void UpdateShipProgress(long currentProgress, long goal)
        {
            // The minimum is fixed at 0, so progress is measured against goal alone; the ship node
            // moved by this bar is a child of the progress bar.
            _runProgressBar.Numeric.SetValues(0, currentProgress, goal);
        }

        #endregion

        #region Methods

        public void ShowTimeUpMessage()
        {
            Messages_TimeUp();
        }

        public void ShowNoMissionActiveMessage()
        {
            Messages_NewMissionWillBeGenerated();
        }

        /// <summary>
        /// Resets only the messages machine to Default; the banner machine keeps its current state.
        /// </summary>
        public void SetDefaultState()
        {
            Messages_Default();
        }

        public void UpdateTimer(TimeSpan leftTime)
        {
            // The remaining time is turned into display text by
            // LegionsUiConverter.TimeSpanToScreenTime before it goes into the next-challenge
            // timer.
            _timerNextChallenge.TextRenderer.Text = LegionsUiConverter.TimeSpanToScreenTime(leftTime);
        }

        public void Banner_Default()
        {
            _banner.StateMachine.SendEvent(States.Default);
        }

        public void Banner_Shown()
        {
            _banner.StateMachine.SendEvent(States.Shown);
        }

        public void Banner_In()
        {
            _banner.StateMachine.SendEvent(States.In);
        }

        public void Banner_Out()
        {
            _banner.StateMachine.SendEvent(States.Out);
        }

        public void Messages_Default()
        {
            _messages.StateMachine.SendEvent(States.Default);
        }

        public void Messages_NewMissionWillBeGenerated()
        {
            _messages.StateMachine.SendEvent(States.NewMissionWillBeGenerated);
        }

        public void Messages_TimeUp()
        {
            _messages.StateMachine.SendEvent(States.TimeUp);
        }

        #endregion

        #region Overrides of BaseScreen

        protected override void InitializeComponents()
        {
            // Lookups follow the hierarchy: content and messages under banner, bar and milestones
            // under content, message background and timer under messages, ship under the bar, so
            // each parent must be resolved before its children.
            _banner = _sceneObject.FindById<ControlNode>("banner");
            _content = _banner.FindById<ContainerNode>("content");
            _messages = _banner.FindById<ControlNode>("messages");

            _runProgressBar = _content.FindById<ProgressBarNode>("runProgressBar");
            _milestonesLine = _content.FindById<ContainerNode>("milestonesLine");


            _messageBgHolder = _messages.FindById<ContainerNode>("messageBgHolder");

            _timerNextChallenge = _messages.FindById<BitmapTextNode>("timerNextChallenge");

            _ship = _runProgressBar.FindById<ContainerNode>("ship");
            _shipHolder = _ship.FindById<ContainerNode>("shipHolder");

            base.InitializeComponents();
        }

        #endregion
    }
}
