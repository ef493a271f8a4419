/*
 * Defines the outer crafting popup that holds the current crafting page and plays transitions
 * between pages. One state machine switches between "normal" and "transition" visuals, and a
 * separate one switches transition sounds between "default" and "on". Callers trigger each one on
 * its own, so a visual transition doesn't start its sound by itself.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Facebook.Common;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    [SceneResource("Crafting/CommonRes/scene.object", AsyncStates.Disabled)]
    public class CraftingScreenUiControl : PopupV3Layout<Unit>
    {
        public static class States
        {
            public const string Normal = "normal";
            public const string Transition = "transition";

            public const string Default = "default";
            public const string On = "on";
        }

        protected ControlNode _transitionStates;
        protected ControlNode _transitionSoundsStates;

        /// <summary>
        /// Found inside the transition node, so the page placed here is part of what the transition
        /// states affect. It is exposed as CraftingPageHolder for attaching page content.
        /// </summary>
        protected ContainerNode _pageHolder;
        public ContainerNode CraftingPageHolder => _pageHolder;

        public CraftingScreenUiControl(ContainerNode node) : base(node)
        {
        }

        //=====States====================================

        public void TransitionStates_Normal()
        {
            _transitionStates.StateMachine.SendEvent("normal");
        }

        public void TransitionStates_Transition()
        {
            _transitionStates.StateMachine.SendEvent("transition");
        }
        public void TransitionSoundsStates_Default()
        {
            _transitionSoundsStates.StateMachine.SendEvent("default");
        }

        public void TransitionSoundsStates_On()
        {
            _transitionSoundsStates.StateMachine.SendEvent("on");
        }

        /// <summary>
        /// _transitionStates must be found before _pageHolder, which is looked up beneath it. The
        /// base initialization runs only after all three fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _transitionStates = _sceneObject.FindById<ControlNode>("transitionStates");
            _transitionSoundsStates = _sceneObject.FindById<ControlNode>("transitionSoundsStates");
            _pageHolder = _transitionStates.FindById<ContainerNode>("pageHolder");

            base.InitializeComponents();
        }
    }
}
