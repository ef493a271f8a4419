/*
 * Drives accumulator animations for four progress phases: activate, dimmed, state and update. Each
 * phase is a separate IProgress over Slot237ProgressData. Every phase reads the
 * "MinimumFeatureBet" condition, and an unsatisfied condition is what enables the reset, activate
 * and update animations, while a satisfied one enables dimming. The activate and update phases
 * build one ParallelInterval across all accumulators and run it on the frame pulse. The dimmed and
 * state phases await each accumulator's action one after another. The activate and dimmed phases
 * work on Slot273 accumulator data, and the state and update phases on Slot237 accumulator data.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;

using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot273.Progress.Accumulator;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot273.Progress {
    public class Slot273AccumulatorActivateProgress : IProgress<Slot237ProgressData> {
        private readonly IList<ISlot273ProgressAccumulatorProgressData> _accumulators;
        private readonly ICondition _minimumFeatureBetCondition;
        private readonly IFramePulse _pulse;
        private readonly IStageHolder _stageHolder;

        public Slot273AccumulatorActivateProgress(
            IList<ISlot273ProgressAccumulatorProgressData> accumulators,
            IConditionProvider conditionProvider,
            IFramePulse pulse,
            IStageHolder stageHolder) {
            _accumulators = accumulators;
            _pulse = pulse;
            _stageHolder = stageHolder;
            _minimumFeatureBetCondition = conditionProvider.GetCondition<ICondition>("MinimumFeatureBet");
        }

        /// <summary>
        /// This fire-and-forget entry takes the current stage's cancellation token. A cancelled
        /// stage ends the animation silently because OperationCanceledException is swallowed.
        /// </summary>
        public async void SetProgress(Slot237ProgressData data) {
            try {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                await SetProgressAsync(data, token);
            } catch(System.OperationCanceledException) {
            }
        }

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token) {
            var intervalActions = new List<AbstractIntervalAction>();

            foreach(var accumulator in _accumulators) {
                // The condition is re-read for every accumulator. An accumulator already in its
                // win state is left out, so only non-winning accumulators replay reset and
                // activate.
                if(!_minimumFeatureBetCondition.IsSatisfied() && !accumulator.IsWinState) {
                    intervalActions.Add(GetFeaturedActivateAction(accumulator));
                }
            }

            // All selected accumulators animate at once; the returned task completes when the
            // whole parallel action finishes or the token cancels.
            var action = new ParallelInterval(intervalActions);

            return _pulse.StartActionAsync(action, token);
        }

        private AbstractIntervalAction GetFeaturedActivateAction(ISlot273ProgressAccumulatorProgressData accumulator) {
            // Reset runs to completion before activate starts, so activation always begins from
            // the reset visual.
            return new SequenceInterval(accumulator.GetResetAction(), accumulator.GetActivateAction());
        }
    }

    public class Slot273AccumulatorDimmedProgress : IProgress<Slot237ProgressData> {
        private readonly IList<ISlot273ProgressAccumulatorProgressData> _accumulators;
        private readonly ICondition _minimumFeatureBetCondition;
        private readonly IFramePulse _pulse;
        private readonly IStageHolder _stageHolder;

        public Slot273AccumulatorDimmedProgress(
            IList<ISlot273ProgressAccumulatorProgressData> accumulators,
            IConditionProvider conditionProvider,
            IFramePulse pulse,
            IStageHolder stageHolder) {
            _accumulators = accumulators;
            _pulse = pulse;
            _stageHolder = stageHolder;
            _minimumFeatureBetCondition = conditionProvider.GetCondition<ICondition>("MinimumFeatureBet");
        }

        public async void SetProgress(Slot237ProgressData data) {
            try {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                await SetProgressAsync(data, token);
            } catch(System.OperationCanceledException) {
            }
        }

        /// <summary>
        /// Unlike the activate phase, each dimmed action is awaited before the next starts. With
        /// three accumulators the total duration is the sum of the three dimmed animations, not the
        /// longest one.
        /// </summary>
        public async Task SetProgressAsync(Slot237ProgressData data, CancellationToken token) {
            foreach(var accumulator in _accumulators) {
                if(_minimumFeatureBetCondition.IsSatisfied()) {
                    await _pulse.StartActionAsync(accumulator.GetDimmedAction(), token);
                }
            }
        }
    }

    public class Slot273AccumulatorStateProgress : IProgress<Slot237ProgressData> {
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly ICondition _minimumFeatureBetCondition;
        private readonly IFramePulse _pulse;

        public Slot273AccumulatorStateProgress(
            IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            IConditionProvider conditionProvider,
            IFramePulse pulse) {
            _accumulators = accumulators;
            _pulse = pulse;
            _minimumFeatureBetCondition = conditionProvider.GetCondition<ICondition>("MinimumFeatureBet");
        }

        /// <summary>
        /// State is applied to every accumulator before any animation, so the reset and activate
        /// actions see the new data. These animations run without a cancellation token and one
        /// accumulator at a time. Because the method is async void, an exception thrown here is not
        /// caught by this method.
        /// </summary>
        public async void SetProgress(Slot237ProgressData data) {
            _accumulators.ForEach(a => a.SetProgressState(data));

            if(!_minimumFeatureBetCondition.IsSatisfied()) {
                foreach(var accumulator in _accumulators) {
                    await _pulse.StartActionAsync(accumulator.GetResetAction());

                    await _pulse.StartActionAsync(accumulator.GetActivateAction());
                }
            }
        }

        /// <summary>
        /// The async path only copies state from the data and starts no animation; the returned
        /// completed task is passed through WithCancellation with the given token.
        /// </summary>
        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token) {
            _accumulators.ForEach(a => a.SetProgressState(data));
            return Task.FromResult(1).WithCancellation(token);
        }
    }

    public class Slot273AccumulatorUpdateProgress : IProgress<Slot237ProgressData> {
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly ICondition _minimumFeatureBetCondition;
        private readonly IFramePulse _pulse;

        public Slot273AccumulatorUpdateProgress(
            IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            IConditionProvider conditionProvider,
            IFramePulse pulse) {
            _accumulators = accumulators;
            _pulse = pulse;
            _minimumFeatureBetCondition = conditionProvider.GetCondition<ICondition>("MinimumFeatureBet");
        }

        /// <summary>
        /// Synchronous updates do nothing; the update animation only runs through SetProgressAsync.
        /// </summary>
        public void SetProgress(Slot237ProgressData data) {
        }

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token) {
            var intervalActions = new List<AbstractIntervalAction>();
            foreach(var accumulator in _accumulators) {
                // Collects the view-reel positions showing this accumulator's wild symbol; only
                // whether the list is empty matters below.
                var wilds = data.ViewReels.Find(accumulator.WildId);
                intervalActions.Add(GetAccumulatorUpdateAnimation(accumulator, wilds));
            }

            var action = new ParallelInterval(intervalActions);

            return _pulse.StartActionAsync(action, token);
        }

        /// <summary>
        /// An accumulator with no matching wild gets a zero-length empty action, so it still takes
        /// a slot in the parallel group. For example, with two accumulators where only the first
        /// has wilds on screen, the group is [update-and-reset, empty].
        /// </summary>
        private AbstractIntervalAction GetAccumulatorUpdateAnimation(
            ISlot237ProgressAccumulatorProgressData accumulator,
            IList<IconIndex> wilds) {
            if(wilds.Count > 0) {
                return GetUpdateAction(accumulator);
            }

            return new EmptyIntervalAction(0f);
        }

        private AbstractIntervalAction GetUpdateAction(ISlot237ProgressAccumulatorProgressData accumulator) {
            // The same gate as the activate phase applies: the condition must be unsatisfied and
            // the accumulator must not be in its win state. When it passes, the update and reset
            // actions start together rather than in sequence.
            if(!_minimumFeatureBetCondition.IsSatisfied() && !accumulator.IsWinState) {
                return new ParallelInterval(
                    accumulator.GetUpdateAction(),
                    accumulator.GetResetAction());
            }

            return new EmptyIntervalAction(0f);
        }
    }
}
