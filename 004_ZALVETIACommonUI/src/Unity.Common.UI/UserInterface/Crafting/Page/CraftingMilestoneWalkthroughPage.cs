/*
 * Defines a popup that walks the player through a crafting milestone in steps. Each step, button
 * look and background sound is a state of a scene node, changed by sending that node's state
 * machine a named event. Clicking showMeHow, awesomeBtn and gotItBtn moves the walkthrough forward
 * in turn. Callers drive everything else through the public methods: the first step, button looks
 * and sounds. Nodes are looked up once in InitializeComponents, and the click wiring in
 * OnInitialize depends on those fields.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    [SceneResource("Crafting/MilestoneWalkThrough/walkthrough.object", AsyncStates.Disabled)]
    public class CraftingMilestoneWalkthroughPage : UserInterface.Popups.PopupV3Layout<Unit>
    {
        /// <summary>
        /// Names the event strings the state machines accept. The methods below send the same
        /// values as string literals, so a renamed state must be changed in both places.
        /// </summary>
        public static class States
        {
            public const string Walk1 = "walk1";
            public const string Walk2 = "walk2";
            public const string Walk3 = "walk3";
            public const string Walk4 = "walk4";

            public const string Up = "up";
            public const string Dis = "dis";

            public const string On = "on";
            public const string Off = "off";
        }

        /// <summary>
        /// Root of the walkthrough steps. The buttons and the bubble chat placeholder are looked up
        /// beneath it, so it has to be found before them.
        /// </summary>
        protected ControlNode _walkStates;
        protected ControlNode _bgSound1;
        protected ControlNode _bgSound2;
        protected ControlNode _bgSound3;
        protected ButtonNode _gotItBtn;
        protected ContainerNode _bubblechatPlaceholder;
        protected ButtonNode _showMeHow;
        protected ButtonNode _closeBtn;
        protected ButtonNode _awesomeBtn;
        /// <summary>
        /// Exposes the placeholder so a caller can put its own bubble chat content inside the
        /// walkthrough.
        /// </summary>
        public ContainerNode BubblechatHolder => _bubblechatPlaceholder;

        public CraftingMilestoneWalkthroughPage(ContainerNode node) : base(node)
        {
        }


        /// <summary>
        /// Wires a fixed chain of clicks: showMeHow sends walk2, awesomeBtn sends walk3, and
        /// gotItBtn sends walk4. Nothing here sends walk1 or handles the close button, so the
        /// caller starts the walkthrough and handles closing. The subscriptions use the fields set
        /// in InitializeComponents and would throw if those were still null.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _showMeHow.Clicked += WalkStates_Walk2;
            _awesomeBtn.Clicked += WalkStates_Walk3;
            _gotItBtn.Clicked += WalkStates_Walk4;
        }

        //Functions
        public void WalkStates_Walk1()
        {
            _walkStates.StateMachine.SendEvent("walk1");
        }

        public void WalkStates_Walk2()
        {
            _walkStates.StateMachine.SendEvent("walk2");
        }

        public void WalkStates_Walk3()
        {
            _walkStates.StateMachine.SendEvent("walk3");
        }

        public void WalkStates_Walk4()
        {
            _walkStates.StateMachine.SendEvent("walk4");
        }

        /// <summary>
        /// Changes only how a button looks, through its own state machine. These methods don't
        /// attach or detach click handlers, so a button set to "dis" here still has the handlers
        /// added in OnInitialize.
        /// </summary>
        public void GotItBtn_Up()
        {
            _gotItBtn.StateMachine.SendEvent("up");
        }

        public void GotItBtn_Dis()
        {
            _gotItBtn.StateMachine.SendEvent("dis");
        }

        public void ShowMeHow_Up()
        {
            _showMeHow.StateMachine.SendEvent("up");
        }

        public void ShowMeHow_Dis()
        {
            _showMeHow.StateMachine.SendEvent("dis");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        public void CloseBtn_Dis()
        {
            _closeBtn.StateMachine.SendEvent("dis");
        }

        public void AwesomeBtn_Up()
        {
            _awesomeBtn.StateMachine.SendEvent("up");
        }

        public void AwesomeBtn_Dis()
        {
            _awesomeBtn.StateMachine.SendEvent("dis");
        }

        /// <summary>
        /// Each background sound node has its own state machine that takes "on" and "off", so
        /// callers can switch the three sounds independently. Nothing here turns one off when
        /// another turns on.
        /// </summary>
        public void BgSound1_On()
        {
            _bgSound1.StateMachine.SendEvent("on");
        }

        public void BgSound1_Off()
        {
            _bgSound1.StateMachine.SendEvent("off");
        }

        public void BgSound2_Off()
        {
            _bgSound2.StateMachine.SendEvent("off");
        }

        public void BgSound2_On()
        {
            _bgSound2.StateMachine.SendEvent("on");
        }

        public void BgSound3_Off()
        {
            _bgSound3.StateMachine.SendEvent("off");
        }

        public void BgSound3_On()
        {
            _bgSound3.StateMachine.SendEvent("on");
        }

        /// <summary>
        /// Root-level nodes are found on the scene object and the rest under _walkStates, which is
        /// why _walkStates is assigned first. The base initialization runs only after every field
        /// is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _walkStates = _sceneObject.FindById<ControlNode>("walkStates");
            _bgSound1 = _sceneObject.FindById<ControlNode>("bgSound1");
            _bgSound2 = _sceneObject.FindById<ControlNode>("bgSound2");
            _bgSound3 = _sceneObject.FindById<ControlNode>("bgSound3");
            _gotItBtn = _walkStates.FindById<ButtonNode>("gotItBtn");
            _bubblechatPlaceholder = _walkStates.FindById<ContainerNode>("bubblechatPlaceholder");
            _showMeHow = _walkStates.FindById<ButtonNode>("showMeHow");
            _closeBtn = _walkStates.FindById<ButtonNode>("CloseBtn");
            _awesomeBtn = _walkStates.FindById<ButtonNode>("awesomeBtn");

            base.InitializeComponents();
        }
    }
}
