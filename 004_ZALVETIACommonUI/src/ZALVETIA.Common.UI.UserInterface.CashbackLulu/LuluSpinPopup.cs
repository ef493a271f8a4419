/*
 * Wraps the spin popup scene: a spin node containing a state machine node, which in turn contains
 * a spin button. InitializeComponents resolves the three nodes in that nested order, and then the
 * remaining methods send named events to them. Showing plays the intro without waiting, hiding
 * posts the outro and returns an awaitable task, and button clicks are exposed through
 * SpinButtonClicked.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CashbackLulu
{
    [SceneResourceAttribute("CashbackLulu/Popup/spin.object")]
    public class LuluSpinPopup : UiControl
    {
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Up = "up";
            public const string Disable = "disable";
        }
            
        /// <summary>
        /// All three fields stay null until InitializeComponents runs.
        /// </summary>
        protected ControlNode _spin;
        protected ControlNode _spinStates;
        protected ButtonNode _spinBtn;

        /// <summary>
        /// Handlers go straight onto the spin button's Clicked event, so subscribing requires
        /// InitializeComponents to have run first.
        /// </summary>
        public event System.Action SpinButtonClicked
        {
            add => _spinBtn.Clicked += value;
            remove => _spinBtn.Clicked -= value;
        }

        public LuluSpinPopup(AbstractNode rootNode) : base(rootNode)
        {}

        public void ShowSpinPopup()
        {
            SpinStates_Intro();
        }
        
        /// <summary>
        /// Unlike ShowSpinPopup, this posts the event asynchronously and hands back the task so the
        /// caller can wait for the outro or cancel it.
        /// </summary>
        public Task HideSpinPopup(CancellationToken cancellationToken)
        {
            return _spinStates.PostStateMachineEventAsync("outro", cancellationToken);
        }

        /// <summary>
        /// Sends "disable" to the button's own state machine. Re-enabling is done only through
        /// SpinBtn_Up.
        /// </summary>
        public void DisableSpinButton()
        {
            SpinBtn_Disable();
        }
        
        public void SpinStates_Empty()
        {
            _spinStates.StateMachine.SendEvent("empty");
        }
        public void SpinStates_Intro()
        {
            _spinStates.StateMachine.SendEvent("intro");
        }
        public void SpinStates_Static()
        {
            _spinStates.StateMachine.SendEvent("static");
        }
        public void SpinStates_Outro()
        {
            _spinStates.StateMachine.SendEvent("outro");
        }
        public void SpinBtn_Up()
        {
            _spinBtn.StateMachine.SendEvent("up");
        }
        public void SpinBtn_Disable()
        {
            _spinBtn.StateMachine.SendEvent("disable");
        }

        /// <summary>
        /// Each lookup searches inside the node found just before it, so these lines must keep
        /// their order, and the base initialization runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _spin = _sceneObject.FindById<ControlNode>("spin");     
            _spinStates = _spin.FindById<ControlNode>("spinStates");   
            _spinBtn = _spinStates.FindById<ButtonNode>("spinBtn");
            
            base.InitializeComponents();
        }
    }
}
