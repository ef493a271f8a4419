/*
 * Drives the grand jackpot wheel scene. It resolves six sector nodes under Root, WheelContent and
 * Wheel, and registers each one with the base JackpotWheel together with a win and a lose action.
 * It also exposes one method for each event of the WheelContent state machine. The base class
 * decides which sector wins, sets TargetAngle from it, and fires all the sector actions when the
 * wheel_start enter action is done.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.Jackpot {
    /// <summary>
    /// Loaded from the sceneWheel3 scene. The constructor only forwards the root node; the sector
    /// fields are filled later by InitializeComponents.
    /// </summary>
    [Slots.Common.Scene.Resources.SceneResource("Jackpot/JackpotMinigame/sceneWheel3.object", Slots.Common.Scene.Resources.AsyncStates.Background)]
    public class JackpotWheelGrandUiControl : JackpotWheel {
        /// <summary>
        /// Event names sent to the WheelContent state machine. Init, WheelStart and WheelStop are
        /// also passed to the base class as state ids for FindStateById, so they must match state
        /// ids in the scene.
        /// </summary>
        public static class States {
            public const string Init = "init";
            public const string Minor1Win = "minor_1_win";
            public const string Minor1Lose = "minor_1_lose";
            public const string X25Win = "x25_win";
            public const string X25Lose = "x25_lose";
            public const string MajorWin = "major_win";
            public const string MajorLose = "major_lose";
            public const string MinorWin = "minor_win";
            public const string MinorLose = "minor_lose";
            public const string Grand1Win = "grand_1_win";
            public const string Grand1Lose = "grand_1_lose";
            public const string GrandWin = "grand_win";
            public const string GrandLose = "grand_lose";
            public const string Start = "start";
            public const string WheelStart = "wheel_start";
            public const string WheelStop = "wheel_stop";
        }

        /// <summary>
        /// These fields are null until InitializeComponents runs, so InitializeWheelSectors and the
        /// WheelContent_ methods need it to have run first.
        /// </summary>
        protected ControlNode _root;
        protected ControlNode _wheelContent;
        protected ContainerNode _wheel;
        protected ContainerNode _grand;
        protected ContainerNode _x25;
        protected ContainerNode _minor;
        protected ContainerNode _grand_1;
        protected ContainerNode _major;
        protected ContainerNode _minor_1;

        /// <summary>
        /// The base class reads angles and states through this node, so CurrentAngle rotates
        /// WheelContent.
        /// </summary>
        protected override ControlNode WheelContentSceneObject { get { return _wheelContent; } }
        protected override string WheelStartStateName { get { return States.WheelStart; } }
        protected override string WheelEndStateName { get { return States.WheelStop; } }
        protected override string WheelInitStateName { get { return States.Init; } }
        public JackpotWheelGrandUiControl(AbstractNode rootNode)
            : base(rootNode) {
        }

        /// <summary>
        /// Arguments go lose first, then win, to match InitializeSector. With the label "Major",
        /// jackpotName is "major": _major gets WheelContent_MajorWin and sets TargetAngle, and the
        /// other five sectors get their lose actions. The _grand_1 and _minor_1 sectors match only
        /// the labels "grand_1" and "minor_1".
        /// </summary>
        protected override void InitializeWheelSectors(string jackpotName) {
            InitializeSector(jackpotName, _grand, WheelContent_GrandLose, WheelContent_GrandWin);
            InitializeSector(jackpotName, _x25, WheelContent_X25Lose, WheelContent_X25Win);
            InitializeSector(jackpotName, _minor, WheelContent_MinorLose, WheelContent_MinorWin);
            InitializeSector(jackpotName, _grand_1, WheelContent_Grand1Lose, WheelContent_Grand1Win);
            InitializeSector(jackpotName, _major, WheelContent_MajorLose, WheelContent_MajorWin);
            InitializeSector(jackpotName, _minor_1, WheelContent_Minor1Lose, WheelContent_Minor1Win);
        }

        /// <summary>
        /// Each method sends one event to WheelContent. The base class calls the win and lose
        /// methods through its sector table once the wheel_start enter action is done.
        /// </summary>
        public void WheelContent_Init() {
            _wheelContent.StateMachine.SendEvent(States.Init);
        }
        public void WheelContent_Minor1Win() {
            _wheelContent.StateMachine.SendEvent(States.Minor1Win);
        }
        public void WheelContent_Minor1Lose() {
            _wheelContent.StateMachine.SendEvent(States.Minor1Lose);
        }
        public void WheelContent_X25Win() {
            _wheelContent.StateMachine.SendEvent(States.X25Win);
        }
        public void WheelContent_X25Lose() {
            _wheelContent.StateMachine.SendEvent(States.X25Lose);
        }
        public void WheelContent_MajorWin() {
            _wheelContent.StateMachine.SendEvent(States.MajorWin);
        }
        public void WheelContent_MajorLose() {
            _wheelContent.StateMachine.SendEvent(States.MajorLose);
        }
        public void WheelContent_MinorWin() {
            _wheelContent.StateMachine.SendEvent(States.MinorWin);
        }
        public void WheelContent_MinorLose() {
            _wheelContent.StateMachine.SendEvent(States.MinorLose);
        }
        public void WheelContent_Grand1Win() {
            _wheelContent.StateMachine.SendEvent(States.Grand1Win);
        }
        public void WheelContent_Grand1Lose() {
            _wheelContent.StateMachine.SendEvent(States.Grand1Lose);
        }
        public void WheelContent_GrandWin() {
            _wheelContent.StateMachine.SendEvent(States.GrandWin);
        }
        public void WheelContent_GrandLose() {
            _wheelContent.StateMachine.SendEvent(States.GrandLose);
        }
        /// <summary>
        /// These three are not placed in the sector table, so callers send them directly.
        /// </summary>
        public void WheelContent_Start() {
            _wheelContent.StateMachine.SendEvent(States.Start);
        }
        /// <summary>
        /// Uses the same name as the base class's WheelStartState, and that state's finished enter
        /// action triggers the sector actions.
        /// </summary>
        public void WheelContent_WheelStart() {
            _wheelContent.StateMachine.SendEvent(States.WheelStart);
        }
        public void WheelContent_WheelStop() {
            _wheelContent.StateMachine.SendEvent(States.WheelStop);
        }

        /// <summary>
        /// Each lookup searches under the previous node (Root, then WheelContent, then Wheel). All
        /// fields are set before the base InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents() {
            _root = _sceneObject.FindById<ControlNode>("Root");
            _wheelContent = _root.FindById<ControlNode>("WheelContent");
            _wheel = _wheelContent.FindById<ContainerNode>("Wheel");
            _grand = _wheel.FindById<ContainerNode>("grand");
            _x25 = _wheel.FindById<ContainerNode>("x25");
            _minor = _wheel.FindById<ContainerNode>("minor");
            _grand_1 = _wheel.FindById<ContainerNode>("grand_1");
            _major = _wheel.FindById<ContainerNode>("major");
            _minor_1 = _wheel.FindById<ContainerNode>("minor_1");
            base.InitializeComponents();
        }

    }
}
