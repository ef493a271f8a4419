/*
 * Wraps a tooltip scene object so callers can drive its animation states: Show and Hide forward to
 * Tooltip_Show and Tooltip_Hide, and each Tooltip_ method sends one event name, matching a States
 * constant, to the state machine of the node found as "tooltip".
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.BingePage
{
    [SceneResource("QuestCenter/BingePage/expiredTooltip.object")]
    public class QuestCenterBingeExpiredTooltipUiControl : UiControl
    {
        /// <summary>
        /// Event names understood by the tooltip's state machine; the Tooltip_ methods send these
        /// same strings as literals, so a renamed state must be changed in both places.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
        }

        protected ControlNode _tooltip;
        protected SpriteNode _tooltip_activate;
        public QuestCenterBingeExpiredTooltipUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public void Show()
        {
            Tooltip_Show();
        }

        public void Hide()
        {
            Tooltip_Hide();
        }

        public void Tooltip_Default()
        {
            _tooltip.StateMachine.SendEvent("default");
        }

        public void Tooltip_Show()
        {
            _tooltip.StateMachine.SendEvent("show");
        }

        public void Tooltip_Hide()
        {
            _tooltip.StateMachine.SendEvent("hide");
        }

        protected override void InitializeComponents()
        {
            _tooltip = _sceneObject.FindById<ControlNode>("tooltip");
            // The sprite is searched only under _tooltip, so _tooltip must be found first.
            _tooltip_activate = _tooltip.FindById<SpriteNode>("tooltip_activate");
            base.InitializeComponents();
        }
    }
}
