/*
 * Loads, places, plays and destroys a single expanding overlay animation on the game scene,
 * picking a blue resource variant for free spins. Initialize must run first to capture the
 * environment, the icons holder node and the appearing sound. BuildAnimation then loads the node
 * once and wires its play state's enter and exit events. RunAnimationAsync and ResetAnimationAsync
 * post state-machine events and keep IsAnimating in step. On leaving the play state the awaiter is
 * released and, outside regular free spins, the node is reset and destroyed, so the next
 * BuildAnimation loads it again.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Utils.Machines;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot109
{
    internal class Slot109BigVideoComponent
    {
        private const string OrdinaryAnimationPath = "slot/big_expanding.object";
        private const string FreeSpinsAnimationPath = "slot/big_expanding_blue.object";

        private MachineEnvironment _machineEnvironment;
        private ResponseWrapper _responseWrapper;
        private InternalReelsConfig _config;
        private AbstractNode _iconHolder;
        private SoundPlayerNode _animationAppearingSound;

        /// <summary>
        /// True while the current spin result reports a positive freeSpins count; BuildAnimation
        /// reads it in base game state to choose the variant.
        /// </summary>
        public bool IsFreeSpinsState => _responseWrapper.GetSpinResult().freeSpins > 0;
        /// <summary>
        /// The field is null after Deinitialize or DestroyAnimation, so IsLoaded stays false until
        /// BuildAnimation runs again.
        /// </summary>
        public bool IsLoaded => _animation != null;
        public bool IsAnimating { get; private set; }

        private ControlNode _animation;

        public void Initialize(MachineEnvironment environment)
        {
            _machineEnvironment = environment;
            _responseWrapper = environment.ResponseWrapper;
            _config = environment.ReelEngine.InternalConfig;

            _iconHolder = environment.SlotScene.FindById<AbstractNode>("icons_holder");
            _animationAppearingSound = environment.SoundsScene.BfSearch<AbstractNode>("light_reel").GetSound();
        }

        public void Deinitialize()
        {
            _machineEnvironment = null;
            _responseWrapper = null;
            _config = null;
            _animationAppearingSound = null;
            _iconHolder = null;
            _animation = null;
        }

        public void BuildAnimation(Awaiter<bool> animAwaiter = null)
        {
            // Makes repeat calls harmless: while a node is loaded there is no reload and no second
            // event subscription, and the new awaiter is ignored.
            if (_animation != null)
            {
                return;
            }

            // In base game the spin result decides the variant; in any other state the regular
            // free spins flag decides.
            var isFS = _machineEnvironment.SlotState.State == SlotState.BaseGame
                ? IsFreeSpinsState
                : _machineEnvironment.SlotState.IsRegularFreespins;

            // The "as" cast gives null if the loaded node is not a ControlNode, and the next two
            // calls then do nothing.
            _animation = _machineEnvironment
                .ResourceFactory
                .Load<AbstractNode>(isFS ? FreeSpinsAnimationPath : OrdinaryAnimationPath) as ControlNode;

            SetAnimationInScene();
            SubscribeAnimations(animAwaiter);
        }
        
        private void SetAnimationInScene()
        {
            if (_animation == null)
            {
                return;
            }
            
            var wildScale = _machineEnvironment.SlotScene.TransformModel.Scale;
            var middleIconPaddingV3 = _iconHolder.TransformModel.WorldTransform.Position;
            // One scaled symbol width to the right of the icons holder; e.g. a symbol width of 200
            // at scale 0.5 shifts the node by 100.
            var hiddenDistance = new Vector2D(_config.SymbolSize.X * wildScale.X, 0);
            
            _animation.TransformModel.Scale = wildScale;
            // Converted to game-scene local space because the node is parented to the game scene,
            // not to the icons holder.
            _animation.TransformModel.Position =
                _machineEnvironment.GameScene.CalculateWorldToLocal(middleIconPaddingV3 + hiddenDistance);
            _machineEnvironment.GameScene.AddChild(_animation);
        }

        private void SubscribeAnimations(Awaiter<bool> animAwaiter)
        {
            if (_animation == null)
            {
                return;
            }

            var anim = _animation.StateMachine.FindStateById("play");

            // Both local handlers unsubscribe themselves, so each fires once per build.
            void OnEntering()
            {
                anim.Entering -= OnEntering;
                _animationAppearingSound.Play();
            }

            void OnExited()
            {
                anim.Exited -= OnExited;
                animAwaiter?.Release();
                // In regular free spins the node stays loaded in its finished state and
                // IsAnimating stays true.
                if (_machineEnvironment.SlotState.IsRegularFreespins)
                {
                    return;
                }
                
                IsAnimating = false;
                // The reset is not awaited; DestroyAnimation runs straight after it.
                _animation.PostStateMachineEventAsync("default");

                DestroyAnimation();
            }

            anim.Entering += OnEntering;
            anim.Exited += OnExited;
        }

        public void DestroyAnimation()
        {
            _machineEnvironment.GameScene.RemoveChild(_animation, ComponentRemoveMode.Destroy);
            // Clearing the field makes IsLoaded false and lets BuildAnimation load a fresh node.
            _animation = null;
        }

        public Task RunAnimationAsync() => SetAnimationStateAsync("play");
        public Task ResetAnimationAsync() => SetAnimationStateAsync("default");

        /// <summary>
        /// Needs a loaded node; IsAnimating is set before the event is posted, so it already reads
        /// true while play runs.
        /// </summary>
        private Task SetAnimationStateAsync(string animId)
        {
            SetAnimatingMode(animId);
            return _animation.PostStateMachineEventAsync(animId);
        }

        private void SetAnimatingMode(string animId)
        {
            // Any state other than "default" counts as animating.
            IsAnimating = animId != "default";
        }
    }
}
