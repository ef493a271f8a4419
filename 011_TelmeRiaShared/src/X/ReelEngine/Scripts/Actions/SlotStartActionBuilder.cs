/*
 * Assembles the whole-slot spin start: clearing win lines, the looped start-spin sound, waiting
 * for the slot to accelerate, and reel starts. For the reel starts, each reel index gets its own
 * `SingleReelStartActionBuilder`, configured by a caller-supplied callback. The reel actions are
 * then combined with the chosen `BuildType`. That per-reel work happens inside a `LazyAction`
 * callback rather than when the method is called.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Actions.Spin;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.Actions;

namespace TelmeRia.Shared.Slot.Actions.ActionBuilders
{
    public class SlotStartActionBuilder : ActionBuilder<SlotStartActionBuilder>
    {
        private readonly IReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly ISpinConfig _spinConfig;

        /// <summary>
        /// Defaults to `Standalone`, unlike the per-reel builder, which defaults to `Series`.
        /// </summary>
        public SlotStartActionBuilder(
            IReelEngine reelEngine, 
            IReelSoundModel soundModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig spinConfig,
            BuildType type = BuildType.Standalone) : base(type)
        {
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _lineRenderer = lineRenderer;
            _spinConfig = spinConfig;
        }

        public SlotStartActionBuilder AddClearLines()
        {
            Actions.Add(new ClearLinesAction(_lineRenderer));

            return this;
        }

        public SlotStartActionBuilder AddSlotStartSound()
        {
            // The sound is looped, so it keeps playing until something stops it; the scatter
            // transition stops the start-spin sound taken from its own sound model.
            Actions.Add(new PlaySoundLoopedAction(_soundModel.GetStartSpinSound()));

            return this;
        }

        public SlotStartActionBuilder AddWaitSlotAccelerated()
        {
            Actions.Add(new WaitForSlotAccelerated(_reelEngine));

            return this;
        }

        public SlotStartActionBuilder AddReelsStart(Action<SingleReelStartActionBuilder, int> buildAction, BuildType buildType = BuildType.Series)
        {
            // Covers every reel in configuration order; 5 reels gives [0, 1, 2, 3, 4].
            var reelIndexes = Enumerable.Range(0, _reelEngine.ReelConfig.ReelCount).ToArray();

            return AddExactReelsStart(reelIndexes, buildAction, buildType);
        }

        public SlotStartActionBuilder AddExactReelsStart(int[] reelIndexes, Action<SingleReelStartActionBuilder, int> buildAction, BuildType buildType = BuildType.Series)
        {
            // `buildAction` runs from this callback, not during this call, and the per-reel
            // builders are created inside it as well.
            var singleReelStartBuilder = new LazyAction(() =>
            {
                var reelStartActions = new List<AbstractIntervalAction>();

                foreach (var reelIndex in reelIndexes)
                {
                    reelStartActions.Add(GetSingleReelStart(buildAction, reelIndex));
                }

                // `buildType` decides how the finished reel actions are combined with each other.
                return Build(reelStartActions, buildType);
            });

            Actions.Add(singleReelStartBuilder);
            return this;
        }

        public SlotStartActionBuilder AddSingleReelStart(int reelIndex, Action<SingleReelStartActionBuilder, int> buildAction, BuildType buildType = BuildType.Series)
        {
            var singleReelStartBuilder = new LazyAction(() =>
            {
                var reelStartActions = new List<AbstractIntervalAction>();

                reelStartActions.Add(GetSingleReelStart(buildAction, reelIndex));

                return Build(reelStartActions, buildType);
            });

            Actions.Add(singleReelStartBuilder);
            return this;
        }

        /// <summary>
        /// Both callers pass only two arguments, so every per-reel builder here is built as
        /// `Series`.
        /// </summary>
        private AbstractIntervalAction GetSingleReelStart(Action<SingleReelStartActionBuilder, int> buildAction, int reelIndex, BuildType buildType = BuildType.Series)
        {
            var singleReelStartBuilder = new SingleReelStartActionBuilder(
                    _reelEngine,
                    _soundModel,
                    reelIndex,
                    _spinConfig,
                    buildType
                );

            // The callback also receives the index, so a caller can vary the setup per reel, for
            // example a larger delay for later reels.
            buildAction(singleReelStartBuilder, reelIndex);
            return singleReelStartBuilder.Build();
        }

        protected override SlotStartActionBuilder GetInnerBuilder(BuildType type)
        {
            return new SlotStartActionBuilder(_reelEngine, _soundModel, _lineRenderer, _spinConfig, type);
        }
    }
}
