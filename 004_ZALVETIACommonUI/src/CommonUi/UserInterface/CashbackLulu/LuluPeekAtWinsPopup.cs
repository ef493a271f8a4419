/*
 * Wraps the peek-at-wins popup scene, which shows a countdown and a keep-it-up button.
 * InitializeComponents finds the nodes by id, the Timer overrides hand the countdown text nodes to
 * the timer base class, and KeepItUpButtonClicked forwards subscriptions to the button.
 * ShowPeekAtWinsPopup plays the intro synchronously, and PeekAtWinsOutro posts the outro with the
 * caller's token and returns a task to await.
 */
namespace ZALVETIA.Common.UI.UserInterface.CashbackLulu
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;

    [SceneResource("CashbackLulu/Popup/peekAtWins.object", AsyncStates.TextureLoading)]
    public class LuluPeekAtWinsPopup : UiControlWithTimerBase
    {
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Up = "up";
        }

        protected ControlNode _peekAtWins;
        protected ControlNode _keepItUpAnimStates;
        protected RenderStatesNode _peekAtWinsTimer;
        protected ButtonNode _btnKeepItUp;
        protected MultilineBitmapTextNode _seconds;
        protected MultilineBitmapTextNode _minutes;
        protected MultilineBitmapTextNode _hours;

        /// <summary>
        /// These return null until InitializeComponents assigns the text nodes, which happens
        /// before base.InitializeComponents is called.
        /// </summary>
        protected override AbstractTextRendererNode TimerHours => _hours;

        protected override AbstractTextRendererNode TimerMinutes => _minutes;

        protected override AbstractTextRendererNode TimerSeconds => _seconds;

        public event Action KeepItUpButtonClicked
        {
            // Attaches to the button's own Clicked event, so subscribing before _btnKeepItUp is
            // assigned throws a null reference.
            add => _btnKeepItUp.Clicked += value;
            remove => _btnKeepItUp.Clicked -= value;
        }

        public LuluPeekAtWinsPopup(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public void ShowPeekAtWinsPopup()
        {
            KeepItUpAnimStates_Intro();
        }

        public Task PeekAtWinsOutro(CancellationToken cancellationToken)
        {
            return _keepItUpAnimStates.PostStateMachineEventAsync(States.Outro, cancellationToken);
        }

        public void KeepItUpAnimStates_Empty()
        {
            _keepItUpAnimStates.StateMachine.SendEvent(States.Empty);
        }

        public void KeepItUpAnimStates_Intro()
        {
            _keepItUpAnimStates.StateMachine.SendEvent(States.Intro);
        }

        public void KeepItUpAnimStates_Static()
        {
            _keepItUpAnimStates.StateMachine.SendEvent(States.Static);
        }

        public void KeepItUpAnimStates_Outro()
        {
            _keepItUpAnimStates.StateMachine.SendEvent(States.Outro);
        }

        public void BtnKeepItUp_Up()
        {
            _btnKeepItUp.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _peekAtWins = _sceneObject.FindById<ControlNode>("peekAtWins");
            _keepItUpAnimStates = _peekAtWins.FindById<ControlNode>("keepItUpAnimStates");
            _peekAtWinsTimer = _keepItUpAnimStates.FindById<RenderStatesNode>("peekAtWinsTimer");
            // The scene id starts with a capital letter, unlike the field name, and ids are
            // matched as written.
            _btnKeepItUp = _keepItUpAnimStates.FindById<ButtonNode>("BtnKeepItUp");
            // The timer text nodes are searched under _peekAtWinsTimer, so it must be found first.
            // The three lookups depend only on that node, so their order among themselves does not
            // matter.
            _seconds = _peekAtWinsTimer.FindById<MultilineBitmapTextNode>("seconds");
            _minutes = _peekAtWinsTimer.FindById<MultilineBitmapTextNode>("minutes");
            _hours = _peekAtWinsTimer.FindById<MultilineBitmapTextNode>("hours");

            base.InitializeComponents();
        }
    }
}
