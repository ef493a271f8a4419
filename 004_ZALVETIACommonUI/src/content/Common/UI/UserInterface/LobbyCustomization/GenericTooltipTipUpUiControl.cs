/*
 * Wraps a tooltip scene object whose root node takes intro, static, outro and default events, and
 * exposes the nested layout group that callers fill with content. Show starts the intro only from
 * the default state, while Hide sends outro whatever the current state.
 */
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization
{
    [NotUniquePerMoment(10)]
    [SceneResource("LobbyCustomization/SharedAssets/tooltipTipUp.object", AsyncStates.LoadingAtStart)]
    public class GenericTooltipTipUpUiControl : UiControl
    {
        public static class States
        {
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Default = "default";
        }
        
        protected ControlNode _tooltipStates;
        protected LinearLayoutGroupNode _tooltipTipPosition;
        protected LinearLayoutGroupNode _tooltipContainer;
        
        /// <summary>
        /// This is the innermost of three nested nodes resolved in InitializeComponents
        /// (tooltipStates, then tooltipTipPosition, then tooltipContainer), so content added here
        /// sits inside the tip position group.
        /// </summary>
        public LinearLayoutGroupNode TooltipContentHolder => _tooltipContainer;
        public ControlNode TooltipStates => _tooltipStates;

        public GenericTooltipTipUpUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        
        /// <summary>
        /// Guarded by the current state, so a call while the machine is in any state other than
        /// default sends nothing. Hide has no such guard.
        /// </summary>
        public void Show()
        {
            if (_tooltipStates.IsInState(States.Default))
            {
                TooltipStates_Intro();
            }
        }

        public void Hide()
        {
            TooltipStates_Outro();
        }
        
        public void TooltipStates_Intro()
        {
            _tooltipStates.StateMachine.SendEvent("intro");
        }

        public void TooltipStates_Static()
        {
            _tooltipStates.StateMachine.SendEvent("static");
        }

        public void TooltipStates_Outro()
        {
            _tooltipStates.StateMachine.SendEvent("outro");
        }

        public void TooltipStates_Default()
        {
            _tooltipStates.StateMachine.SendEvent("default");
        }

        protected override void InitializeComponents()
        {
            // The parent must be resolved first, because each later lookup searches under the
            // field assigned on the line before.
            _tooltipStates = _sceneObject.FindById<ControlNode>("tooltipStates");
            _tooltipTipPosition = _tooltipStates.FindById<LinearLayoutGroupNode>("tooltipTipPosition");
            _tooltipContainer = _tooltipTipPosition.FindById<LinearLayoutGroupNode>("tooltipContainer");
            
            base.InitializeComponents();
        }
    }
}
