/*
 * A tooltip for a completed bingo cell that plays show and hide through the tooltipAnimation node
 * and places itself through the sideStates node. OnInitialize fills the list of six accepted side
 * events. SetupAlignment joins the alignment model's horizontal and vertical strings and posts the
 * result only if it is in that list. ShowAsync and HideAsync return the task of posting show or
 * hide, and TooltipShown checks for the show state.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard.Enums;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard
{
    [DynamicSceneResource("{RomanRiddle}/BingoBoard/tooltipCollectTitle.object")]
    public class BingoBoardCompletedCellTooltipUiControl : BingoBoardCellTooltipUiControlBase
    {
        /// <summary>
        /// Stays null until OnInitialize, so calling SetupAlignment before initialization throws
        /// when Contains is called.
        /// </summary>
        IList<string> _availablePositionEvents;

        protected ControlNode _tooltipAnimation;
        protected ControlNode _sideStates;
        protected ButtonNode _tooltipBtn;

        public BingoBoardCompletedCellTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _availablePositionEvents = new List<string>
            {
                States.CenterUp,
                States.CenterDown,
                States.LeftUp,
                States.LeftDown,
                States.RightUp,
                States.RightDown
            };
        }

        /// <summary>
        /// True only while the animation node is in the show state, so it is false in the init and
        /// hide states.
        /// </summary>
        public override bool TooltipShown()
        {
            return _tooltipAnimation.IsInState(States.Show);
        }

        public override void SetupAlignment(BingoCellAlignModel model)
        {
            // The two String() results are joined with no separator. For example, "left" plus
            // "Down" gives "leftDown", which is accepted.
            var eventState =
                model.HorizontalAlignment.String()
                + model.VerticalAlignment.String();

            // Any other combination is ignored, and the side state stays where it was.
            if (_availablePositionEvents.Contains(eventState))
            {
                _sideStates.PostStateMachineEvent(eventState);
            }
        }

        /// <summary>
        /// Returns the task from PostStateMachineEventAsync and passes the caller's token through.
        /// </summary>
        public override Task ShowAsync(CancellationToken token)
        {
            return _tooltipAnimation.PostStateMachineEventAsync(States.Show,token);
        }
        
        public override Task HideAsync(CancellationToken token)
        {
            return _tooltipAnimation.PostStateMachineEventAsync(States.Hide,token);
        }

        public void TooltipAnimation_Init() { _tooltipAnimation.StateMachine.SendEvent(States.Init); }
        public void TooltipAnimation_Show() { _tooltipAnimation.StateMachine.SendEvent(States.Show); }
        public void TooltipAnimation_Hide() { _tooltipAnimation.StateMachine.SendEvent(States.Hide); }
        public void SideStates_LeftUp() { _sideStates.StateMachine.SendEvent(States.LeftUp); }
        public void SideStates_CenterUp() { _sideStates.StateMachine.SendEvent(States.CenterUp); }
        public void SideStates_RightUp() { _sideStates.StateMachine.SendEvent(States.RightUp); }
        public void SideStates_LeftDown() { _sideStates.StateMachine.SendEvent(States.LeftDown); }
        public void SideStates_CenterDown() { _sideStates.StateMachine.SendEvent(States.CenterDown); }
        public void SideStates_RightDown() { _sideStates.StateMachine.SendEvent(States.RightDown); }
        public void TooltipBtn_Up() { _tooltipBtn.StateMachine.SendEvent(States.Up); }

        /// <summary>
        /// Nodes are found in a chain, tooltipAnimation then sideStates then tooltipBtn, so each
        /// lookup needs the one before it.
        /// </summary>
        protected override void InitializeComponents()
        {
            _tooltipAnimation = _sceneObject.FindById<ControlNode>("tooltipAnimation");
            _sideStates = _tooltipAnimation.FindById<ControlNode>("sideStates");
            _tooltipBtn = _sideStates.FindById<ButtonNode>("tooltipBtn");

            base.InitializeComponents();
        }

        public static class States
        {
            public const string Init = "init";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string LeftUp = "leftUp";
            public const string CenterUp = "centerUp";
            public const string RightUp = "rightUp";
            public const string LeftDown = "leftDown";
            public const string CenterDown = "centerDown";
            public const string RightDown = "rightDown";
            public const string Up = "up";
        }
    }
}
