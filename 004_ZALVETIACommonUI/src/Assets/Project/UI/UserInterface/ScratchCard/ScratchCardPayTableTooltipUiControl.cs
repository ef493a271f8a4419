/*
 * Wraps a pay-table tooltip that is loaded as a scene resource. Visibility is driven by sending
 * events to the state machine of one animated control node, and a placeholder container inside
 * that node is exposed as TooltipPlaceHolder. Show and Hide first check the current state, so a
 * repeated call does not resend the same event. The PayTableTooltipAnim_* methods always send
 * their event.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.ScratchCard
{
    [DynamicSceneResource("{RomanRiddle}/ScratchCard/payTableTooltip.object")]
    public class ScratchCardPayTableTooltipUiControl : UiControl
    {
        protected ControlNode _payTableTooltipAnim;
        protected RenderStatesNode _tooltipPlaceholder;

        public ContainerNode TooltipPlaceHolder => _tooltipPlaceholder;

        public ScratchCardPayTableTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void Show()
        {
            // Sends "show" only when the machine is not already in the state named "show". Hide
            // applies the same check with "hide".
            if (!_payTableTooltipAnim.IsInState(States.Show))
            {
                PayTableTooltipAnim_Show();
            }
        }

        public void Hide()
        {
            if (!_payTableTooltipAnim.IsInState(States.Hide))
            {
                PayTableTooltipAnim_Hide();
            }
        }

        public void PayTableTooltipAnim_Default()
        {
            _payTableTooltipAnim.StateMachine.SendEvent("default");
        }

        public void PayTableTooltipAnim_Show()
        {
            _payTableTooltipAnim.StateMachine.SendEvent("show");
        }

        public void PayTableTooltipAnim_Hide()
        {
            _payTableTooltipAnim.StateMachine.SendEvent("hide");
        }

        protected override void InitializeComponents()
        {
            _payTableTooltipAnim = _sceneObject.FindById<ControlNode>("payTableTooltipAnim");
            // This lookup searches under the animation node rather than the whole scene object, so
            // _payTableTooltipAnim must be assigned first. base.InitializeComponents runs after
            // both fields are set.
            _tooltipPlaceholder = _payTableTooltipAnim.FindById<RenderStatesNode>("tooltipPlaceholder");
            base.InitializeComponents();
        }

        /// <summary>
        /// These are the state names that Show and Hide check. Each one equals the event string
        /// sent by the matching PayTableTooltipAnim_* method.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
        }
    }
}
