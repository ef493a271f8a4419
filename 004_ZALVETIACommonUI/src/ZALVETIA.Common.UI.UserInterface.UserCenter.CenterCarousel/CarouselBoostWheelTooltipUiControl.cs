/*
 * Wraps the Boost Wheel tooltip scene object, whose Tooltip control node is found in
 * InitializeComponents. Show and Hide first check the node's current state. They send show_tooltip
 * or hide_tooltip only when the node is not already in that state, so repeated calls send nothing
 * more. The Tooltip_* methods send their event without that check.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.CenterCarousel
{
    [SceneResource("BottomPanelCarousel/BoostWheel/boostWheelBtnTooltip.object")]
    public class CarouselBoostWheelTooltipUiControl : UiControl
    {
        protected ControlNode _tooltip;

        public CarouselBoostWheelTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void Show()
        {
            if (!_tooltip.IsInState(States.ShowTooltip))
            {
                Tooltip_ShowTooltip();
            }
        }

        public void Hide()
        {
            if (!_tooltip.IsInState(States.HideTooltip))
            {
                Tooltip_HideTooltip();
            }
        }

        /// <summary>
        /// Sends init whatever the current state is; Show and Hide never send it.
        /// </summary>
        public void Tooltip_Init()
        {
            _tooltip.StateMachine.SendEvent(States.Init);
        }

        public void Tooltip_ShowTooltip()
        {
            _tooltip.StateMachine.SendEvent(States.ShowTooltip);
        }

        public void Tooltip_HideTooltip()
        {
            _tooltip.StateMachine.SendEvent(States.HideTooltip);
        }

        protected override void InitializeComponents()
        {
            _tooltip = _sceneObject.FindById<ControlNode>("Tooltip");
            base.InitializeComponents();
        }

        /// <summary>
        /// These strings serve both as event names to send and as state names checked with
        /// IsInState.
        /// </summary>
        public static class States
        {
            public const string Init = "init";
            public const string ShowTooltip = "show_tooltip";
            public const string HideTooltip = "hide_tooltip";
        }
    }
}
