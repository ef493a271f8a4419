/*
 * High limit room tab button in the user center. InitializeComponents finds the button, a layout
 * placeholder and, inside the button, a tooltip holding the required balance and level texts.
 * Callers set the button's enabled, disabled or maintenance look, and fill and hide the tooltip,
 * by sending the state event names listed in States.
 */
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using System.Linq;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Utils;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3.Renderers;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.HighLimitRoom
{
    /// <summary>
    /// The factory loads this path into the BoundsLayoutElementNode parameter.
    /// </summary>
    [ SceneResource("UserCenterTabButtons/HighLimitRoomIcon/icon.object") ]
    public class HighLimitRoomButtonUiControl : LayoutElementUiControl
    {
        public static class States
        {
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string Distxt = "distxt";
            public const string DisNotxt = "disNotxt";
            public const string MainTxt = "MainTxt";
            public const string MainNoTxt = "MainNoTxt";
            public const string Empty = "empty";
            public const string ShowDwn = "show_dwn";
            public const string HideDwn = "hide_dwn";
        }

        protected ButtonNode _highLimitRoomBtn;
        protected LinearLayoutGroupNode _griphixPlaceholder;
        protected ControlNode _tooltip;
        protected ContainerNode _stateBase;
        protected ContainerNode _hlrStates;
        protected BitmapTextNode _balanceValue;
        protected BitmapTextNode _levelValue;
        
        public ButtonNode Button => _highLimitRoomBtn;
        /// <summary>
        /// Exposed for callers that drive the tooltip states directly.
        /// </summary>
        public ControlNode HighLimitRoomTooltip => _tooltip;

        public HighLimitRoomButtonUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }
        
        /// <summary>
        /// Enabled sends "up"; disabled sends "distxt", the disabled look with text, and never
        /// "disNotxt".
        /// </summary>
        public void SetButtonState(bool isEnabled)
        {
            if (isEnabled)
                HighLimitRoomBtn_Up();
            else
                HighLimitRoomBtn_Distxt();
        }

        public void SetMaintenanceState()
        {
            // Uses the maintenance state with text; MainNoTxt is reachable only through its own
            // method.
            HighLimitRoomBtn_MainTxt();
        }

        public void HideTooltip()
        {
            // Sends hide_dwn only when the tooltip's first active state is show_dwn, so a hidden
            // or never-shown tooltip gets no event. A null tooltip gets none either.
            if(_tooltip?.StateMachine.GetActiveStates().FirstOrDefault()?.Id == States.ShowDwn)                 
                Tooltip_HideDwn();
        }
        
        public void SetValuesInTooltip(long requiredBalance, int requiredLevel)
        {
            // The balance goes in as text formatted by ToCommaSeparatedString, while the level
            // goes in as a number for the renderer to show.
            _balanceValue.TextRenderer.Text = requiredBalance.ToCommaSeparatedString();
            _levelValue.TextRenderer.Number = requiredLevel;
        }

        /// <summary>
        /// The button is reached as a ControlNode so its state machine can be used; the other
        /// button methods do the same.
        /// </summary>
        public void HighLimitRoomBtn_NoSoundHover()
        {
            ((ControlNode)_highLimitRoomBtn).StateMachine.SendEvent("noSoundHover");
        }
        
        public void HighLimitRoomBtn_YesSoundHover()
        {
            ((ControlNode)_highLimitRoomBtn).StateMachine.SendEvent("yesSoundHover");
        }

        public void HighLimitRoomBtn_Up()
        {
            ((ControlNode)_highLimitRoomBtn).StateMachine.SendEvent("up");
        }

        public void HighLimitRoomBtn_Distxt()
        {
            ((ControlNode)_highLimitRoomBtn).StateMachine.SendEvent("distxt");
        }
        
        public void HighLimitRoomBtn_DisNotxt()
        {
            ((ControlNode)_highLimitRoomBtn).StateMachine.SendEvent("disNotxt");
        }

        public void HighLimitRoomBtn_MainTxt()
        {
            ((ControlNode)_highLimitRoomBtn).StateMachine.SendEvent("MainTxt");
        }

        public void HighLimitRoomBtn_MainNoTxt()
        {
            ((ControlNode)_highLimitRoomBtn).StateMachine.SendEvent("MainNoTxt");
        }

        /// <summary>
        /// Tooltip events; show_dwn and hide_dwn are the states that HideTooltip checks and sends.
        /// </summary>
        public void Tooltip_Empty()
        {
            _tooltip.StateMachine.SendEvent("empty");
        }

        public void Tooltip_ShowDwn()
        {
            _tooltip.StateMachine.SendEvent("show_dwn");
        }

        public void Tooltip_HideDwn()
        {
            _tooltip.StateMachine.SendEvent("hide_dwn");
        }
    
        protected override void InitializeComponents()
        {
            // The button and the placeholder are searched from the scene object. The tooltip and
            // its texts are searched inside the button, then stateBase, then hlrStates, so the
            // scene must keep that nesting.
            _highLimitRoomBtn = _sceneObject.FindById<ButtonNode>("HighLimitRoomBtn");
            _griphixPlaceholder = _sceneObject.FindById<LinearLayoutGroupNode>("griphixPlaceholder");
            _tooltip = ((AbstractNode)_highLimitRoomBtn).FindById<ControlNode>("tooltip");
            _stateBase = ((AbstractNode)_tooltip).FindById<ContainerNode>("stateBase");
            _hlrStates = ((AbstractNode)_stateBase).FindById<ContainerNode>("hlrStates");
            _balanceValue = ((AbstractNode)_hlrStates).FindById<BitmapTextNode>("balanceValue");
            _levelValue = ((AbstractNode)_hlrStates).FindById<BitmapTextNode>("levelValue");
            base.InitializeComponents();
        }
    }
}
