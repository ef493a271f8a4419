/*
 * Builds the accumulator animations for a progress update. Each accumulator not in its win state
 * gets a reset followed by an activate action, and each accumulator in its updated state gets a
 * one-off sound. All of these actions run together as one parallel action started on the frame
 * pulse, and the returned task lets callers await the whole animation. The synchronous SetProgress
 * does nothing, so only the async path has an effect.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using Monosyne;
using Monosyne.Actions.Interval;
using System.Linq;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Slot.Slot277.Progress
{
    public class Slot277AccumulatorActivateProgress : TelmeRia.Shared.Slot.Components.ProgressAccumulator.IProgress<Slot237ProgressData>
    {
        private readonly System.Collections.Generic.IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly IFramePulse _pulse;
        private readonly Lazy<SoundNode> _updateHeatSound;

        public Slot277AccumulatorActivateProgress(System.Collections.Generic.IList<ISlot237ProgressAccumulatorProgressData> accumulators, ISlotSceneProvider slotSceneProvider,
            IFramePulse pulse)
        {
            _accumulators = accumulators;
            _pulse = pulse;

            // The sound node is looked up only on first use: the first SoundNode child of the
            // sound-scene node with id hat_progress_state_update.
            _updateHeatSound = new Lazy<SoundNode>(() => ((AbstractNode)slotSceneProvider.SoundScene).FindById("hat_progress_state_update").Children.OfType<SoundNode>().FirstOrDefault());
        }

        public void SetProgress(Slot237ProgressData data)
        {
        }

        public Task SetProgressAsync(Slot237ProgressData data, System.Threading.CancellationToken token)
        {
            var sequence = new System.Collections.Generic.List<AbstractIntervalAction>();

            foreach (var node in _accumulators)
            {
                if (!node.IsWinState)
                {
                    // For a single accumulator the reset finishes before the activate begins,
                    // while the pairs for different accumulators run at the same time.
                    sequence.Add(new SequenceInterval(node.GetResetAction(), node.GetActivateAction()));
                }

                if (node.IsUpdatedState)
                {
                    sequence.Add(Utils.GetPlaySoundAnimation(_updateHeatSound.Value));
                }
            }

            var finalAction = new ParallelInterval(sequence);

            return _pulse.StartActionAsync(finalAction, token);
        }
    }
}
