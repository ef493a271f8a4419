/*
 * Turns one progressive's server state into scene animation actions for the accumulator at Index.
 * SetProgressState must be called with fresh data before the action getters, because they read the
 * current and previous steps it records. The actions post state-machine events to three scene
 * nodes that are looked up lazily. The step doubles as the suffix of the event name.
 */
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot273.Progress.Accumulator;
using TelmeRia.Slot.SlotCommon.Slot237;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot281.Progress
{
    public class Slot281ProgressAccumulator :
        ISlot237ProgressAccumulatorProgressData,
        ISlot237ProgressAccumulator<Slot237ProgressData>, ISlot273ProgressAccumulatorProgressData,
        ISlot273ProgressAccumulator<Slot237ProgressData>
    {
        private readonly ISlot237ChestConfig _config;
        private readonly Lazy<ControlNode> _animation;
        private readonly Lazy<ControlNode> _background;
        private readonly Lazy<ControlNode> _sound;

        /// <summary>
        /// _currentStep is the progress value taken from the matching progressive, or 0 when there
        /// is none; _prevStep is the value from the previous SetProgressState call.
        /// </summary>
        private int _currentStep;
        private int _prevStep;

        public int Index { get; }
        public bool IsWinState { get; private set; }
        public bool IsUpdatedState { get; private set; }
        /// <summary>
        /// Both ids index config arrays by Index, so an accumulator id outside those arrays throws
        /// when the id is read.
        /// </summary>
        public int WildId => _config.ChestWildIds[Index];

        private int ProgressiveId => _config.ChestProgressiveIds[Index];

        public Slot281ProgressAccumulator(ISlotSceneProvider scene, ISlot237ChestConfig config, int accumulatorId)
        {
            _config = config;
            Index = accumulatorId;

            // Lazy lookups delay the scene search until an action is first built, then reuse the
            // node found.
            _background = new Lazy<ControlNode>(() => scene.SlotScene.FindById<ControlNode>("bg"));
            _animation = new Lazy<ControlNode>(() => scene.SlotScene.FindById<ControlNode>("update_progress_anim"));
            _sound = new Lazy<ControlNode>(() => scene.SlotScene.FindById<ControlNode>("volcano_sound"));
        }

        /// <summary>
        /// Activation and win play the same state animation for the current step.
        /// </summary>
        public AbstractIntervalAction GetActivateAction()
        {
            return GetAnimationWithSound(_currentStep);
        }

        public AbstractIntervalAction GetWinAction()
        {
            return GetAnimationWithSound(_currentStep);
        }

        private AbstractIntervalAction GetAnimationWithSound(int index)
        {
            // Sound plays only when the step changed and is not 0. For example, prev 2 and current
            // 3 posts state_3 to the sound node. Prev 3 and current 3, or current 0, gives an
            // empty action. The background always receives the state event.
            var soundAction = _currentStep != _prevStep && _currentStep != 0
                ? _sound.Value.PostStateMachineEventAndWait($"state_{index}")
                : new EmptyIntervalAction();

            // Running both in parallel means the action ends when the longer of the two finishes.
            return new ParallelInterval(
                _background.Value.PostStateMachineEventAndWait($"state_{index}"),
                soundAction
            );
        }

        public AbstractIntervalAction GetUpdateAction()
        {
            return _animation.Value.PostStateMachineEventAndWait("show");
        }

        public AbstractIntervalAction GetResetAction()
        {
            return _background.Value.PostStateMachineEventAndWait("state_0");
        }

        /// <summary>
        /// Dimming has no visual effect for this accumulator.
        /// </summary>
        public AbstractIntervalAction GetDimmedAction()
        {
            return new EmptyIntervalAction();
        }

        public void SetProgressState(Slot237ProgressData data)
        {
            // The previous step must be saved before parsing overwrites the current one;
            // IsUpdatedState then reports whether the step changed.
            _prevStep = _currentStep;
            _currentStep = ParseStep(data);
            IsUpdatedState = _prevStep != _currentStep;
        }

        /// <summary>
        /// A missing progressive gives step 0 and leaves IsWinState unchanged. After a win, the
        /// next call treats progress as 0. For example, with size 5 and progress 5, IsWinState
        /// becomes true and 5 is returned. On the next call, even if progress is still 5, it
        /// becomes 0, IsWinState turns false and 0 is returned, which resets the animation.
        /// </summary>
        private int ParseStep(Slot237ProgressData data)
        {
            if (!TryGetProgressiveState(data.ProgressiveStates, ProgressiveId, out ProgressiveState state))
            {
                return 0;
            }

            var currentProgress = state.currentProgress;
            if (IsWinState)
            {
                currentProgress = 0;
            }

            IsWinState = currentProgress >= state.progressiveSize;
            return currentProgress;
        }

        /// <summary>
        /// A null or empty list gives false and a null state; otherwise the first entry with a
        /// matching id is returned, and false if none matches.
        /// </summary>
        public bool TryGetProgressiveState(IList<ProgressiveState> states, int id, out ProgressiveState state)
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
