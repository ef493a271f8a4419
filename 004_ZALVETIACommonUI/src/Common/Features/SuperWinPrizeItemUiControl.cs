/*
 * Wraps one prize item of a scene object and drives its look by sending named events to the state
 * machine of its "button" node. InitializeComponents looks up that node and the "prizeLine" layout
 * inside it. The Button_* methods and the PrizeLine and ItemObject accessors rely on those
 * lookups, so they are only usable after initialization has run. The States class repeats, as
 * constants, the same event strings that the methods send.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.Model.SuperWin
{
    [NotUniquePerMoment(3)]
    [DynamicSceneResource("SuperWin/BonusGame/item_{2}.object")]
    public class SuperWinPrizeItemUiControl : UiControl
    {
        /// <summary>
        /// Assigned in InitializeComponents; it stays null before then, so every Button_* call made
        /// earlier throws a NullReferenceException.
        /// </summary>
        protected ControlNode _button;
        protected Monosyne.Scene.V3.Layout.LinearLayoutGroupNode _prizeLine;

        public Monosyne.Scene.V3.Layout.LinearLayoutGroupNode PrizeLine => _prizeLine;

        public ControlNode ItemObject => _button;

        public SuperWinPrizeItemUiControl(Monosyne.Scene.V3.AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Each Button_* method sends one fixed event string, matching the constant of the same
        /// name in States; which transitions it triggers is defined by the button's state machine.
        /// </summary>
        public void Button_Empty()
        {
            _button.StateMachine.SendEvent("empty");
        }

        public void Button_Static()
        {
            _button.StateMachine.SendEvent("static");
        }

        public void Button_Win()
        {
            _button.StateMachine.SendEvent("win");
        }

        public void Button_Idle()
        {
            _button.StateMachine.SendEvent("idle");
        }

        public void Button_Appear()
        {
            _button.StateMachine.SendEvent("appear");
        }

        public void Button_Lose()
        {
            _button.StateMachine.SendEvent("lose");
        }

        public void Button_Up()
        {
            _button.StateMachine.SendEvent("up");
        }

        public void Button_Down()
        {
            _button.StateMachine.SendEvent("down");
        }

        protected override void InitializeComponents()
        {
            // Both lookups finish before base.InitializeComponents runs, so the fields are already
            // set by the time the base step executes.
            _button = _sceneObject.FindById<ControlNode>("button");

            // Searched under the button node, not the whole scene object, so the prize line has to
            // be a descendant of "button".
            _prizeLine = _button.FindById<Monosyne.Scene.V3.Layout.LinearLayoutGroupNode>("prizeLine");

            base.InitializeComponents();
        }

        /// <summary>
        /// Holds the event names as constants, so callers can refer to the same strings the
        /// Button_* methods send without retyping them.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Static = "static";
            public const string Win = "win";
            public const string Idle = "idle";
            public const string Appear = "appear";
            public const string Lose = "lose";
            public const string Up = "up";
            public const string Down = "down";
        }
    }
}
