/*
 * Tracks the step of one progressive accumulator from server progressive states and hands out the
 * scene animations for that step. SetProgressState records the old step and then derives a new one
 * in ParseStep, which finds the state whose id matches this accumulator's progressive id. The step
 * list is built lazily from the scene on the first call to any Get*Action method. This means the
 * scene must already contain the accumulator container by then. Win detection spans two updates:
 * the update that reaches the progressive size sets IsWinState, and the next update restarts from
 * zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.SlotCommon.Slot237;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot237.Progress.Accumulator
{
    public class Slot237ProgressAccumulator : ISlot237ProgressAccumulatorProgressData,
        ISlot237ProgressAccumulator<Slot237ProgressData>
    {

        protected readonly ISlotSceneProvider _slotSceneProvider;
        private readonly ISlot237ChestConfig _accumulatorConfig;
        /// <summary>
        /// Built on first access rather than in the constructor, so the scene lookup waits until an
        /// animation is actually requested.
        /// </summary>
        protected readonly Lazy<List<Slot237AccumulatorStep>> Steps;

        protected int _currentStep;
        protected int _prevStep;

        /// <summary>
        /// Both config lists are indexed by Index, so Index must be in range for ChestWildIds and
        /// ChestProgressiveIds alike.
        /// </summary>
        public int WildId => _accumulatorConfig.ChestWildIds[Index];
        protected int ProgressiveId => _accumulatorConfig.ChestProgressiveIds[Index];
        /// <summary>
        /// For example, Index 2 gives the container id "chest_2".
        /// </summary>
        protected virtual string AccumulatorSceneName => string.Format("chest_{0}", Index);

        public int Index { get; }
        public bool IsWinState { get; protected set; }
        /// <summary>
        /// True only when the latest SetProgressState moved to a different step.
        /// </summary>
        public virtual bool IsUpdatedState { get; protected set; }

        public Slot237ProgressAccumulator(ISlotSceneProvider slotSceneProvider, ISlot237ChestConfig accumulatorConfig,
            int accumulatorId)
        {
            _slotSceneProvider = slotSceneProvider;
            _accumulatorConfig = accumulatorConfig;
            Index = accumulatorId;
            Steps = new Lazy<List<Slot237AccumulatorStep>>(InitAccumulatorSteps);
        }

        public virtual AbstractIntervalAction GetActivateAction()
        {
            return Steps.Value[_currentStep].ActivateAction;
        }

        /// <summary>
        /// Uses the step held before the latest update, because the update that follows a win
        /// resets the current step to zero.
        /// </summary>
        public virtual AbstractIntervalAction GetWinAction()
        {
            return Steps.Value[_prevStep].WinAction;
        }

        public virtual AbstractIntervalAction GetUpdateAction()
        {
            return Steps.Value[_currentStep].UpdateAnimation;
        }

        public virtual AbstractIntervalAction GetResetAction()
        {
            return Steps.Value[_currentStep].ResetAction;
        }


        public virtual void SetProgressState(Slot237ProgressData data)
        {
            // The old step is saved before parsing, so _prevStep always refers to the step shown
            // before this update.
            _prevStep = _currentStep;
            _currentStep = ParseStep(data);
            IsUpdatedState = _prevStep != _currentStep;
        }

        protected virtual int ParseStep(Slot237ProgressData data)
        {
            // If the state is missing, the step and IsWinState are both left as they were.
            if (!TryGetProgressiveState(data.ProgressiveStates, ProgressiveId, out var state))
            {
                return _currentStep;
            }
            int currentProgress = state.currentProgress;
            // A win registered on the previous update forces this update to start from zero,
            // whatever progress the server reports.
            if (IsWinState)
            {
                currentProgress = 0;
            }

            // Example with progressiveSize 5: progress 5 sets the win flag and returns step 5. On
            // the next call progress becomes 0, and 0 >= 5 clears the flag.
            IsWinState = currentProgress >= state.progressiveSize;

            // The step index equals the progress count, so the node step_N stands for N units of
            // progress.
            return currentProgress;
        }

        private List<Slot237AccumulatorStep> InitAccumulatorSteps()
        {
            var result = new List<Slot237AccumulatorStep>();

            var scene = _slotSceneProvider.SlotScene
                .FindById<ContainerNode>(AccumulatorSceneName);
            // The number of step_N nodes under the container sets how many steps exist.
            var stepNodes = scene.FindAllByPattern<AbstractNode>("step_{0}").Count;

            for (int i = 0; i < stepNodes; i++)
            {
                result.Add(CreateChestStep(scene, i));
            }

            return result;
        }

        private Slot237AccumulatorStep CreateChestStep(AbstractNode scene, int stepIndex)
        {
            var result = new Slot237AccumulatorStep(scene, stepIndex);
            result.Initialize();
            return result;
        }

        /// <summary>
        /// Returns false for a null or empty list, or when no entry has the id. If ids repeat, the
        /// first match is used.
        /// </summary>
        public static bool TryGetProgressiveState(IList<ProgressiveState> states, int id, out ProgressiveState state)
        {
            if (states.IsNullOrEmpty())
            {
                state = null;
                return false;
            }

            state = states.FirstOrDefault(i => i.id == id);
            return state != null;
        }
    }
}
