/*
 * Drives the minor jackpot wheel scene. It locates the x12, x25_1, minor_1, x12_1, x25 and minor
 * sectors under Root, WheelContent and Wheel, and registers each with the base JackpotWheel as a
 * pair of lose and win actions. The base class keeps the win action only for the sector whose
 * lower-cased id equals the lower-cased label, and it fires all kept actions when the wheel_start
 * enter action is done.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.Jackpot {
    /// <summary>
    /// Loaded from the sceneWheel1 scene. The constructor forwards the root node and does nothing
    /// else.
    /// </summary>
    [Slots.Common.Scene.Resources.SceneResource("Jackpot/JackpotMinigame/sceneWheel1.object", Slots.Common.Scene.Resources.AsyncStates.Background)]
    public class JackpotWheelMinorUiControl : JackpotWheel {
        /// <summary>
        /// Events for the WheelContent state machine. Init, WheelStart and WheelStop double as
        /// state ids for the base class's FindStateById.
        /// </summary>
        public static class States {
            public const string Init = "init";
            public const string MinorWin = "minor_win";
            public const string MinorLose = "minor_lose";
            public const string X251Win = "x25_1_win";
            public const string X251Lose = "x25_1_lose";
            public const string X25Win = "x25_win";
            public const string X25Lose = "x25_lose";
            public const string Minor1Win = "minor_1_win";
            public const string Minor1Lose = "minor_1_lose";
            public const string X121Win = "x12_1_win";
            public const string X121Lose = "x12_1_lose";
            public const string X12Win = "x12_win";
            public const string X12Lose = "x12_lose";
            public const string Start = "start";
            public const string WheelStart = "wheel_start";
            public const string WheelStop = "wheel_stop";
        }

        /// <summary>
        /// Set in InitializeComponents and null before that.
        /// </summary>
        protected ControlNode _root;
        protected ControlNode _wheelContent;
        protected ContainerNode _wheel;
        protected ContainerNode _x12;
        protected ContainerNode _x25_1;
        protected ContainerNode _minor_1;
        protected ContainerNode _x12_1;
        protected ContainerNode _x25;
        protected ContainerNode _minor;

        /// <summary>
        /// WheelContent is the node the base class rotates through CurrentAngle and queries for its
        /// start, end and init states.
        /// </summary>
        protected override ControlNode WheelContentSceneObject { get { return _wheelContent; } }
        protected override string WheelStartStateName { get { return States.WheelStart; } }
        protected override string WheelEndStateName { get { return States.WheelStop; } }
        protected override string WheelInitStateName { get { return States.Init; } }

        public JackpotWheelMinorUiControl(AbstractNode rootNode)
            : base(rootNode) {
        }

        /// <summary>
        /// The order is lose, then win, as InitializeSector expects. With the label "Minor", only
        /// _minor matches "minor": it gets WheelContent_MinorWin and sets TargetAngle, while
        /// _minor_1 and the four multiplier sectors get their lose actions.
        /// </summary>
        protected override void InitializeWheelSectors(string jackpotName) {
            InitializeSector(jackpotName, _x12, WheelContent_X12Lose, WheelContent_X12Win);
            InitializeSector(jackpotName, _x25_1, WheelContent_X251Lose, WheelContent_X251Win);
            InitializeSector(jackpotName, _minor_1, WheelContent_Minor1Lose, WheelContent_Minor1Win);
            InitializeSector(jackpotName, _x12_1, WheelContent_X121Lose, WheelContent_X121Win);
            InitializeSector(jackpotName, _x25, WheelContent_X25Lose, WheelContent_X25Win);
            InitializeSector(jackpotName, _minor, WheelContent_MinorLose, WheelContent_MinorWin);
        }

        /// <summary>
        /// Every method here sends a single event to WheelContent. The win and lose ones are
        /// invoked from the base class's sector table.
        /// </summary>
        public void WheelContent_Init() {
            _wheelContent.StateMachine.SendEvent(States.Init);
        }
        public void WheelContent_MinorWin() {
            _wheelContent.StateMachine.SendEvent(States.MinorWin);
        }
        public void WheelContent_MinorLose() {
            _wheelContent.StateMachine.SendEvent(States.MinorLose);
        }
        public void WheelContent_X251Win() {
            _wheelContent.StateMachine.SendEvent(States.X251Win);
        }
        public void WheelContent_X251Lose() {
            _wheelContent.StateMachine.SendEvent(States.X251Lose);
        }
        public void WheelContent_X25Win() {
            _wheelContent.StateMachine.SendEvent(States.X25Win);
        }
        public void WheelContent_X25Lose() {
            _wheelContent.StateMachine.SendEvent(States.X25Lose);
        }
        public void WheelContent_Minor1Win() {
            _wheelContent.StateMachine.SendEvent(States.Minor1Win);
        }
        public void WheelContent_Minor1Lose() {
            _wheelContent.StateMachine.SendEvent(States.Minor1Lose);
        }
        public void WheelContent_X121Win() {
            _wheelContent.StateMachine.SendEvent(States.X121Win);
        }
        public void WheelContent_X121Lose() {
            _wheelContent.StateMachine.SendEvent(States.X121Lose);
        }
        public void WheelContent_X12Win() {
            _wheelContent.StateMachine.SendEvent(States.X12Win);
        }
        public void WheelContent_X12Lose() {
            _wheelContent.StateMachine.SendEvent(States.X12Lose);
        }
        /// <summary>
        /// These are not sector actions, so the base class never sends them.
        /// </summary>
        public void WheelContent_Start() {
            _wheelContent.StateMachine.SendEvent(States.Start);
        }
        /// <summary>
        /// Shares its name with the base's WheelStartState. When that state's enter action
        /// finishes, the sector actions run.
        /// </summary>
        public void WheelContent_WheelStart() {
            _wheelContent.StateMachine.SendEvent(States.WheelStart);
        }
        public void WheelContent_WheelStop() {
            _wheelContent.StateMachine.SendEvent(States.WheelStop);
        }

        /// <summary>
        /// Lookups go Root, then WheelContent, then Wheel, each searching under the previous node.
        /// All fields are set before the base InitializeComponents.
        /// </summary>
        protected override void InitializeComponents() {
            _root = _sceneObject.FindById<ControlNode>("Root");
            _wheelContent = _root.FindById<ControlNode>("WheelContent");
            _wheel = _wheelContent.FindById<ContainerNode>("Wheel");
            _x12 = _wheel.FindById<ContainerNode>("x12");
            _x25_1 = _wheel.FindById<ContainerNode>("x25_1");
            _minor_1 = _wheel.FindById<ContainerNode>("minor_1");
            _x12_1 = _wheel.FindById<ContainerNode>("x12_1");
            _x25 = _wheel.FindById<ContainerNode>("x25");
            _minor = _wheel.FindById<ContainerNode>("minor");
            base.InitializeComponents();
        }

    }
}
