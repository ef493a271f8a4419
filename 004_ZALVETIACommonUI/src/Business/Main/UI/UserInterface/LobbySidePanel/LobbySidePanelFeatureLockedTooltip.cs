/*
 * Wraps the side-panel tooltip scene object. Show and Hide send the "tooltipShow" and "default"
 * events to its tooltipMachine node, and LevelText exposes the level text node inside it.
 * InitializeComponents must run before these members are used, because it is the only place the
 * node fields are set.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Fsm;
using Monosyne.Components;

namespace ZALVETIA.Common.UI.UserInterface.LobbySidePanel
{
    [SceneResourceAttribute("SidePanel/Panel/tooltip.object", AsyncStates.Enabled)]
    [NotUniquePerMoment(2)]
    public class LobbySidePanelFeatureLockedTooltip : UiControl
    {
        protected ControlNode _tooltipMachine; 
        protected MultilineBitmapTextNode _level;

        public MultilineBitmapTextNode LevelText => _level;

        public LobbySidePanelFeatureLockedTooltip(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void Show()
        {
            TooltipMachine_TooltipShow();
        }
        public void Hide()
        {
            TooltipMachine_Default();
        }
        public void TooltipMachine_Default()
        {
            _tooltipMachine.StateMachine.SendEvent(States.Default);
        }
        public void TooltipMachine_TooltipShow()
        {
            _tooltipMachine.StateMachine.SendEvent(States.TooltipShow);
        }
        protected override void InitializeComponents()
        {
            _tooltipMachine = _sceneObject.FindById<ControlNode>("tooltipMachine");
            // The level node is searched under tooltipMachine, not under the scene root, so
            // tooltipMachine must be found first.
            _level = _tooltipMachine.FindById<MultilineBitmapTextNode>("level");
            base.InitializeComponents();
        }
        public static class States
        {
            public const string Default = "default";
            public const string TooltipShow = "tooltipShow";
        }
    }
}
