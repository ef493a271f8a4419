/*
 * Shows and hides a tooltip node that carries a number, which is set through SetOpensAtLevelText.
 * ShowTooltip and HideTooltip move the tooltip between its show_down and hide_down states.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons
{
    [NotUniquePerMoment(6), SceneResource(@"Panels/BottomPanel/lockTooltip.object")]
    public class UserCenterTabButtonLockTooltipUiControl : UiControl
    {
        public UserCenterTabButtonLockTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public static class States
        {
            public const string Empty = "empty";
            public const string ShowDown = "show_down";
            public const string HideDown = "hide_down";
        }

        protected Monosyne.Scene.V3.ControlNode _tooltip;
        protected Monosyne.Scene.V3.MultilineBitmapTextNode _levelOpen;

        /// <summary>
        /// The value goes to the text renderer's Number property, not to Text, so no formatting
        /// happens in this method.
        /// </summary>
        public void SetOpensAtLevelText(int openLevel)
        {
            _levelOpen.TextRenderer.Number = openLevel;
        }
        
        /// <summary>
        /// Sends show_down only when the tooltip is not already in that state, so repeated calls
        /// while it is shown send nothing more. HideTooltip does the same for hide_down.
        /// </summary>
        public void ShowTooltip()
        {
            if (!_tooltip.IsInState("show_down"))
            {
                Tooltip_ShowDown();
            }
        }
        
        public void HideTooltip()
        {
            if (!_tooltip.IsInState("hide_down"))
            {
                Tooltip_HideDown();
            }
        }

        public void Tooltip_Empty() => _tooltip.StateMachine.SendEvent("empty");
        public void Tooltip_ShowDown() => _tooltip.StateMachine.SendEvent("show_down");
        public void Tooltip_HideDown() => _tooltip.StateMachine.SendEvent("hide_down");

        /// <summary>
        /// LevelOpen is looked up inside the tooltip node, so the tooltip must be found first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _tooltip = _sceneObject.FindById<ControlNode>("tooltip");
            _levelOpen = _tooltip.FindById<MultilineBitmapTextNode>("LevelOpen");
            base.InitializeComponents();
        }
    }
}
