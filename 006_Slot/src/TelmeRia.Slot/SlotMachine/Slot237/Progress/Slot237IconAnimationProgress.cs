/*
 * Starts the configured icon animation on every visible wild that belongs to any accumulator. Wild
 * positions come from the reel grid in the progress data. Each position becomes an action that,
 * when run, looks up the stopped reel entity at that reel and line and starts the animation on it.
 * All of these actions run in parallel on the frame pulse.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.SlotCommon.Slot237;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot237.Progress
{
    public class Slot237IconAnimationProgress : IProgress<Slot237ProgressData>
    {
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly ISlot237ChestConfig _accumulatorConfig;
        protected readonly IFramePulse _pulse;
        protected readonly TelmeRia.Core.IReelEngine _reelEngine;

        public Slot237IconAnimationProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators, ISlot237ChestConfig accumulatorConfig, IFramePulse pulse, TelmeRia.Core.IReelEngine reelEngine)
        {
            _accumulators = accumulators;
            _accumulatorConfig = accumulatorConfig;
            _pulse = pulse;
            _reelEngine = reelEngine;
        }

        /// <summary>
        /// Empty; animations are started only through SetProgressAsync.
        /// </summary>
        public void SetProgress(Slot237ProgressData data)
        {
        }

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            var animations = new List<AbstractIntervalAction>();
            foreach (var accumulator in _accumulators)
            {
                var wilds = data.ViewReels.Find(accumulator.WildId);
                // Adds one action for each matching position; an accumulator with no wilds on the
                // grid adds nothing.
                animations.AddRange(wilds.Select(GetIconAnimationAction));
            }
            var action = new ParallelInterval(animations);
            return _pulse.StartActionAsync(action, token);
        }

        /// <summary>
        /// The animation is started inside the action rather than at build time, so it begins only
        /// when the pulse runs the action. Virtual, so a subclass can supply another action per
        /// icon.
        /// </summary>
        protected virtual AbstractIntervalAction GetIconAnimationAction(IconIndex icon) => new FuncIntervalAction(() => StartAnimationOnIcon(icon), true);

        private void StartAnimationOnIcon(IconIndex icon)
        {
            // Reads the entity that stopped at this reel and line.
            var stopedEntity = _reelEngine.GetStopedEntity(icon.Reel, icon.Line);
            _reelEngine.StartAnimation(stopedEntity, _accumulatorConfig.IconAnimationName);
        }
    }
}
