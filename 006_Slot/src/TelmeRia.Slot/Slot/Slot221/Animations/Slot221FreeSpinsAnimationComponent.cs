/*
 * Customizes the free-spin animation flow. The reel stop is a sequential anticipated stop with
 * landing animations, built from the spin config and sound model the caller passes in. The usual
 * free-spin animation step becomes a zero-length action. Win lines are played from Run instead:
 * when the free-spins condition holds, it plays the line action and then clears the lines on the
 * scene's frame pulse. Initialize must run before Run, because it resolves both the frame pulse
 * and the condition.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot221
{
    internal class Slot221FreeSpinsAnimationComponent : FreeSpinAnimationComponent, IRunnerComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IConditionProvider _conditionProvider;

        private IFramePulse _framePulse;
        private ICondition _fsCondition;

        public Slot221FreeSpinsAnimationComponent(
            IList<ILandingAnimator> landingAnimators,
            IConditionProvider conditionProvider
        )
        {
            _landingAnimators = landingAnimators;
            _conditionProvider = conditionProvider;
        }

        public override void Initialize()
        {
            base.Initialize();

            _framePulse = MachineEnvironment.SlotScene.GetFramePulse();
            // The condition is looked up by the key "IsFreeSpins" and cached once. Run only reads
            // the cached instance.
            _fsCondition = _conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        protected override AbstractIntervalAction CreateSlotStopAction(
            SpinResponse response,
            ISpinConfig spinConfig,
            IReelSoundModel soundModel
        )
        {
            // The landing animators process the stop state before the stop action that drives them
            // is created.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            return new SequentialAnticipatedSlotStopActionWithLandingAnimation(
                0,
                MachineEnvironment.ReelEngine,
                response.ViewReels,
                spinConfig,
                MachineEnvironment.GameConfig.AnticipationConfig,
                soundModel,
                MachineEnvironment.AnticipatorActivator.FirstOrDefault(),
                _landingAnimators
            );
        }

        protected override AbstractIntervalAction CreateFreeSpinAnimation(SpinResponse response)
        {
            // This zero-duration action means the base free-spin step adds no time; the line
            // display happens in Run.
            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// The method is async void, so the caller gets no task. The awaiter learns about
        /// completion only through its reference count: it is taken before the first await and
        /// released after the sequence ends.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            // When the condition is not met, no reference is added, so the awaiter is never held
            // by this component.
            if (_fsCondition.IsSatisfied())
            {
                awaiter.AddRef();

                var lineAction = BuildFreeSpinLineAction(CurrentResponse, MachineEnvironment.GameConfig.FreeSpinConfig);
                var clearLinesAction = new ClearLinesAction(MachineEnvironment.LineRenderObject);
                
                // SequenceInterval runs its children in order, so lines are cleared only after the
                // full line animation has finished.
                await _framePulse.StartActionAsync(new SequenceInterval(lineAction, clearLinesAction));

                awaiter.Release();
            }
        }
    }
}
