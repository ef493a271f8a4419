/*
 * A per-chest progress accumulator built on the shared Slot237 accumulator. Its step is the raw
 * progress of the chest's progressive, and reaching the progressive size marks the win state. The
 * update, activate, init and reset getters index Steps by _currentStep and return an empty action
 * when the step is past the end. The win and award paths instead use _prevStep, clamped to the
 * last step. A separate, lazily built list of award steps mirrors the scene's step_ nodes, and a
 * particle animation accompanies activation when the state was updated.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.SlotCommon.Slot237;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot286.Progressive
{
    public class Slot286ProgressAccumulator : Slot237ProgressAccumulator
    {
        private readonly Lazy<List<Slot286AccumulatorStep>> _awardedSteps;
        private readonly ICondition _isChangingMode;
        private readonly Lazy<Slot286ParticlesAnimationProvider> _particlesAnimation;

        public Slot286ProgressAccumulator(IConditionProvider conditionProvider,
            ISlotSceneProvider slotSceneProvider,
            ISlot237ChestConfig accumulatorConfig,
            int accumulatorId) : base(slotSceneProvider, accumulatorConfig, accumulatorId)
        {
            // Refresh reads this condition to decide whether a won accumulator restarts from zero.
            _isChangingMode = conditionProvider.GetCondition<ICondition>("IsChangingMode");
            _particlesAnimation = new Lazy<Slot286ParticlesAnimationProvider>(() => new
            Slot286ParticlesAnimationProvider(slotSceneProvider.SlotScene
                .FindById<AbstractNode>($"filling_{accumulatorId}")));
            _awardedSteps = new Lazy<List<Slot286AccumulatorStep>>(InitAwardedSteps);
        }

        protected override int ParseStep(Slot237ProgressData data)
        {
            // If there is no state for this progressive, the step stays unchanged.
            if (!TryGetProgressiveState(data.ProgressiveStates, ProgressiveId, out ProgressiveState state))
            {
                return _currentStep;
            }
            // Example: progress 5 with size 5 gives step 5 and IsWinState true, while progress 3
            // gives step 3 and false.
            int currentProgress = state.currentProgress;
            IsWinState = currentProgress >= state.progressiveSize;
            return currentProgress;
        }

        public void Refresh(Slot237ProgressData data)
        {
            SetProgressState(data);
            // The step resets to 0 only when the win state coincides with a mode change. Otherwise
            // it stays at the progress reached.
            if (IsWinState && _isChangingMode.IsSatisfied()) _currentStep = 0;
        }

        public override AbstractIntervalAction GetUpdateAction()
        {
            if (_currentStep >= Steps.Value.Count) return new EmptyIntervalAction(0);
            return Steps.Value[_currentStep].UpdateAnimation;
        }

        public override AbstractIntervalAction GetActivateAction()
        {
            if (_currentStep >= Steps.Value.Count) return new EmptyIntervalAction(0);
            // Particles run only when IsUpdatedState is set. Otherwise an empty action runs
            // alongside the step's activation.
            AbstractIntervalAction animation = new EmptyIntervalAction(0);
            if (IsUpdatedState)
                animation
                    = new SequenceInterval(_particlesAnimation.Value.GetFillingAction(),
                        _particlesAnimation.Value.GetHideAction());
            return new ParallelInterval(Steps.Value[_currentStep].ActivateAction, animation);
        }

        /// <summary>
        /// Activation without particles. Slot286StateProgressAccumulator.SetProgress uses it to
        /// restore the display.
        /// </summary>
        public AbstractIntervalAction GetInitAction()
        {
            if (_currentStep >= Steps.Value.Count) return new EmptyIntervalAction(0);
            return Steps.Value[_currentStep].ActivateAction;
        }

        public override AbstractIntervalAction GetResetAction()
        {
            if (_currentStep >= Steps.Value.Count) return new EmptyIntervalAction(0);
            return Steps.Value[_currentStep].ResetAction;
        }

        public override AbstractIntervalAction GetWinAction()
        {
            // A step past the end is clamped to the last one. For example, step 7 with 5 steps
            // uses step 4.
            int step = _prevStep;
            if (step >= Steps.Value.Count) step = Steps.Value.Count - 1;
            return Steps.Value[step].WinAction;
        }

        public void SetAwardedState()
        {
            int step = _prevStep;
            if (step >= Steps.Value.Count) step = Steps.Value.Count - 1;
            // The index is clamped against Steps but applied to _awardedSteps, so both lists need
            // the same length.
            _awardedSteps.Value[step].Awarded();
        }

        private List<Slot286AccumulatorStep> InitAwardedSteps()
        {
            var steps = new List<Slot286AccumulatorStep>();
            var holder = _slotSceneProvider.SlotScene.FindById<ContainerNode>(AccumulatorSceneName);
            // One award step is created per node matching step_{0}, and index i follows the node
            // order.
            List<AbstractNode> nodes = holder.FindAllByPattern<AbstractNode>("step_{0}");
            for (var i = 0; i < nodes.Count; i++)
            {
                steps.Add(new Slot286AccumulatorStep(holder, i));
            }

            return steps;
        }
    }
}
