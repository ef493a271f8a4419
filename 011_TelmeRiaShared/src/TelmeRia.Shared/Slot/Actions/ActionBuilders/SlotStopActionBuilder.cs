/*
 * Fluent builder for stopping the whole slot. It adds reel stop sounds, waits for all reels to
 * stop, stops or fades the spin sounds, and builds the stop steps for each reel. Each reel gets
 * its own SingleReelStopActionBuilder, and the caller's callback receives the reel index to
 * configure it. The resulting actions are combined with the chosen build type. That type is Series
 * by default for the reel group, while this builder itself defaults to Standalone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Actions.Stop;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions
{
    public class SlotStopActionBuilder : ActionBuilder<SlotStopActionBuilder>
    {
        private readonly IReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;

        public SlotStopActionBuilder(IReelEngine reelEngine, IReelSoundModel soundModel, BuildType type = BuildType.Standalone) : base(type)
        {
            _reelEngine = reelEngine;
            _soundModel = soundModel;
        }

        public SlotStopActionBuilder AddReelStopSound()
        {
            Actions.Add(new ReelStopSoundAction(_reelEngine, _soundModel.GetStopReelSound()));

            return this;
        }

        public SlotStopActionBuilder AddWaitSlotStop()
        {
            Actions.Add(new WaitForSlotStop(_reelEngine));

            return this;
        }

        public SlotStopActionBuilder AddWaitSlotStopIf(Func<bool> condition)
        {
            if (condition())
            {
                AddWaitSlotStop();
            }

            return this;
        }

        public SlotStopActionBuilder AddSlotStopSound()
        {
            // Stops the acceleration sound taken from the sound model, rather than playing a stop
            // sound.
            Actions.Add(new StopSoundAction(_soundModel.GetReelAccelerationSound()));

            return this;
        }

        public SlotStopActionBuilder AddReelStopAction(Action<SingleReelStopActionBuilder, int> buildAction, BuildType buildType = BuildType.Series)
        {
            // Covers reels 0 to ReelCount - 1 (0 to 4 for five reels). ReelCount is read when the
            // step is added.
            var allIndexes = Enumerable.Range(0, _reelEngine.ReelConfig.ReelCount).ToArray();

            return AddMultipleReelsStopAction(allIndexes, buildAction, buildType);
        }

        public SlotStopActionBuilder AddMultipleReelsStopAction(int[] reelIndexes, Action<SingleReelStopActionBuilder, int> buildAction, BuildType buildType = BuildType.Series)
        {
            // Per-reel builders and their callbacks run inside the factory given to LazyAction,
            // not during this call. Any conditions the callback checks are therefore checked
            // wherever that factory is invoked.
            var lazyAction = new LazyAction(() =>
            {
                var singleReelsActions = new List<AbstractIntervalAction>();

                foreach (var reelIndex in reelIndexes)
                {
                    singleReelsActions.Add(GetSingleReelStopAction(buildAction, reelIndex));
                }
                // The order of reelIndexes decides the order of the reels when buildType is
                // Series.
                return Build(singleReelsActions, buildType);
            });

            Actions.Add(lazyAction);
            return this;
        }

        public SlotStopActionBuilder AddSingleReelStopAction(int reelIndex, Action<SingleReelStopActionBuilder, int> buildAction, BuildType buildType = BuildType.Series)
        {
            var lazyAction = new LazyAction(() =>
            {
                var singleReelsActions = new List<AbstractIntervalAction>();
                // Same as the multi-reel path with a one-element list, so the build type still
                // wraps the single action.
                singleReelsActions.Add(GetSingleReelStopAction(buildAction, reelIndex));

                return Build(singleReelsActions, buildType);
            });

            Actions.Add(lazyAction);
            return this;
        }

        private AbstractIntervalAction GetSingleReelStopAction(Action<SingleReelStopActionBuilder, int> buildAction, int reelIndex)
        {
            var innerBuilder = new SingleReelStopActionBuilder(_reelEngine, _soundModel, reelIndex);
            buildAction(innerBuilder, reelIndex);

            return innerBuilder.Build();
        }

        public SlotStopActionBuilder AddFadeSlotStopSound()
        {
            // Fades out the start-spin sound instead of cutting it off like AddSlotStopSound.
            Actions.Add(new FadeStopSoundAction(_soundModel.GetStartSpinSound()));

            return this;
        }

        protected override SlotStopActionBuilder GetInnerBuilder(BuildType type)
        {
            return new SlotStopActionBuilder(_reelEngine, _soundModel, type);
        }
    }
}
