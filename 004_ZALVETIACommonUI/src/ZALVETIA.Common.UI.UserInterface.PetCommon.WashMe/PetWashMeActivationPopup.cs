/*
 * Drives the wash-me activation popup built from the landscape scene. It looks up named nodes in
 * the loaded scene object, then plays animations by sending string events to the state machines on
 * those nodes. ShowActivationFlow starts the flow by putting the outer container into its inner
 * state. The happy, toaster and end steps can be awaited through the token-taking methods on the
 * animationStates node, while the plain SendEvent methods fire and return. Two events let
 * listeners react when the wash animation finishes or the toaster should appear. All node fields
 * stay null until InitializeComponents has run.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.WashMe
{
    [DynamicSceneResource(
        "{Anim_Pet/WashMe}/sceneWashMePetLandscape.object",
        AsyncStates.Immediately)]
    public class PetWashMeActivationPopup : PopupV3Layout<Monosyne.Unit>
    {
        /// <summary>
        /// Event names shared with the scene's state machines. Each value matches a literal posted
        /// by one of the SendEvent methods below, so renaming only one side breaks the match.
        /// </summary>
        public static class States
        {
            public const string Off = "off";
            public const string Inner = "inner";
            public const string PlantAppear = "plant_appear";
            public const string PlantLoop = "plant_loop";
            public const string FlowerAppear = "flower_appear";
            public const string FlowerLoop = "flower_loop";
            public const string StartHappy = "startHappy";
            public const string ShowToaster = "showToaster";
            public const string EndAnimation = "endAnimation";
        }

        public event Action WashAnimationFinished;
        public event Action StartShowToaster;

        // components
        protected ControlNode _washMeContainer;
        protected ContainerNode _washMePetHolder;
        protected RenderStatesNode _petHolder;
        protected ControlNode _plant;
        protected ControlNode _animationStates;
        protected ContainerNode _flower;
        protected ControlNode _flowerflower;
        protected ContainerNode _leaves;

        public RenderStatesNode PetHolder => _petHolder;

        public PetWashMeActivationPopup(ContainerNode node)
            : base(node)
        {
        }

        public void ShowActivationFlow()
        {
            WashMeContainer_Inner();
        }

        /// <summary>
        /// Raised only from here; with no subscribers the null-conditional call does nothing.
        /// </summary>
        public void InvokeWashAnimationFinished()
        {
            WashAnimationFinished?.Invoke();
        }

        public void InvokeStartShowToaster()
        {
            StartShowToaster?.Invoke();
        }

        public void InvokeCloseAnimation()
        {
            // The popup is typed on Unit and carries no result, so it closes with Unit.Nothing.
            Close(Monosyne.Unit.Nothing);
        }

        public Task StartHappyStateAsync(CancellationToken token)
        {
            // Unlike AnimationStates_StartHappy, this posts through the async extension with the
            // caller's token and returns that task, so a caller can await one step before starting
            // the next.
            return _animationStates.PostStateMachineEventAsync(States.StartHappy, token);
        }

        public Task StartShowToasterStateAsync(CancellationToken token)
        {
            return _animationStates.PostStateMachineEventAsync(States.ShowToaster, token);
        }

        public Task StartEndAnimationStateAsync(CancellationToken token)
        {
            return _animationStates.PostStateMachineEventAsync(States.EndAnimation, token);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only on explicit disposal, the container's event filters are cleared before the
                // base class disposes the layout.
                _washMeContainer.EventFilters.Clear();
            }
            base.Dispose(disposing);
        }

        public override bool OnNavigateBack()
        {
            return true;
        }

        // WashMeContainer
        public void WashMeContainer_Off()
        {
            _washMeContainer.StateMachine.SendEvent("off");
        }
        public void WashMeContainer_Inner()
        {
            _washMeContainer.StateMachine.SendEvent("inner");
        }

        // Plant
        public void Plant_PlantAppear()
        {
            _plant.StateMachine.SendEvent("plant_appear");
        }
        public void Plant_PlantLoop()
        {
            _plant.StateMachine.SendEvent("plant_loop");
        }

        // Flowerflower
        public void Flowerflower_FlowerAppear()
        {
            _flowerflower.StateMachine.SendEvent("flower_appear");
        }
        public void Flowerflower_FlowerLoop()
        {
            _flowerflower.StateMachine.SendEvent("flower_loop");
        }

        // AnimationStates
        public void AnimationStates_Off()
        {
            _animationStates.StateMachine.SendEvent("off");
        }
        public void AnimationStates_StartHappy()
        {
            _animationStates.StateMachine.SendEvent("startHappy");
        }
        public void AnimationStates_ShowToaster()
        {
            _animationStates.StateMachine.SendEvent("showToaster");
        }
        public void AnimationStates_EndAnimation()
        {
            _animationStates.StateMachine.SendEvent("endAnimation");
        }

        protected override void InitializeComponents()
        {
            // Each lookup below searches inside a node resolved on an earlier line, so the order
            // matters: washMePetHolder must exist before petHolder, plant and animationStates are
            // searched.
            _washMeContainer = _sceneObject.FindById<ControlNode>("washMeContainer");
            _washMePetHolder = _washMeContainer.FindById<ContainerNode>("washMePetHolder");
            _petHolder = _washMePetHolder.FindById<RenderStatesNode>("petHolder");
            _plant = _washMePetHolder.FindById<ControlNode>("plant");
            _animationStates = _washMePetHolder.FindById<ControlNode>("animationStates");
            _flower = _plant.FindById<ContainerNode>("flower");
            // Both _flower and _flowerflower are looked up by the id "flower". The second search
            // starts from _flower, so the two fields can point at different levels of the
            // hierarchy.
            _flowerflower = _flower.FindById<ControlNode>("flower");
            _leaves = _flowerflower.FindById<ContainerNode>("leaves");

            base.InitializeComponents();
        }
    }
}
