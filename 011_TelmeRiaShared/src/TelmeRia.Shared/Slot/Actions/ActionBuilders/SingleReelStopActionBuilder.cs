/*
 * Fluent builder that collects the actions for stopping one reel. These include stopping on given
 * icons, waiting for the stop, the stop sound, a landing delay, velocity changes, nudging and
 * anticipations. Every If variant checks its condition at once, while the chain is being built,
 * not when the action later runs. Each anticipation is built by an inner ReelAnticipationBuilder,
 * and its controller is recorded here. AddStopAllAnticipations can then end all of them when its
 * action runs. ForReel adds actions only when the given index matches this builder's reel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Actions.NoWinLines;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Actions
{
    public class SingleReelStopActionBuilder : ActionBuilder<SingleReelStopActionBuilder>
    {
        private readonly IReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly int _reelIndex;

        /// <summary>
        /// Filled at build time by AddAnticipation and emptied at run time by StopAllAnimations, so
        /// one builder's anticipations are ended together.
        /// </summary>
        private IList<ReelAnticipatorController> _builtAnticipators = new List<ReelAnticipatorController>();

        public SingleReelStopActionBuilder(IReelEngine reelEngine, IReelSoundModel soundModel, int reelIndex, BuildType buildType = BuildType.Series) : base(buildType)
        {
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _reelIndex = reelIndex;
        }

        public SingleReelStopActionBuilder AddReelStop(IList<int> icons)
        {
            Actions.Add(new ReelStopAction(_reelEngine, _reelIndex, icons));

            return this;
        }

        /// <summary>
        /// The condition is called here, once. If it later changes, the chain that was already
        /// built is not affected.
        /// </summary>
        public SingleReelStopActionBuilder AddReelStopIf(IList<int> icons, Func<bool> condition)
        {
            if (condition())
            {
                AddReelStop(icons);
            }
            
            return this;
        }

        public SingleReelStopActionBuilder AddWaitReelStop()
        {
            Actions.Add( new WaitForReelStop(_reelEngine, _reelIndex));

            return this;
        }
        
        public SingleReelStopActionBuilder AddReelStopSound()
        {
            Actions.Add(new PlaySoundAction(_soundModel.GetStopReelSound()));

            return this;
        }

        public SingleReelStopActionBuilder AddWaitReelStopIf(Func<bool> condition)
        {
            if (condition())
            {
                AddWaitReelStop();
            }
            return this;
        }
        
        public SingleReelStopActionBuilder AddLandingAnimation(IList<ILandingAnimator> landingAnimators, int engineIndex = 0, int reelShift = 0)
        {
            // The delay is the largest delay reported by any animator, or 0 for a null or empty
            // list. For delays of 200, 350 and 0 it is 350. reelShift moves the reel number passed
            // to the animators: reel 1 with shift 5 asks for reel 6.
            var maxDelay = landingAnimators.IsNullOrEmpty()
                ? 0
                : landingAnimators.Max(x => x.GetDelayForReel(engineIndex, _reelIndex + reelShift));

            Actions.Add(new DelayAction(maxDelay));

            return this;
        }

        public SingleReelStopActionBuilder AddLandingAnimationIf(IList<ILandingAnimator> landingAnimators, Func<bool> condition, int engineIndex = 0, int reelShift = 0)
        {
            if (condition())
            {
                AddLandingAnimation(landingAnimators, engineIndex, reelShift);
            }

            return this;
        }

        public SingleReelStopActionBuilder AddAnticipation(Action<ReelAnticipationBuilder> buildAction)
        {
            // The inner builder uses the default Series build type, so the steps from buildAction
            // run one after another.
            var innerBuilder = new ReelAnticipationBuilder(_reelIndex);
            buildAction(innerBuilder);
            
            Actions.Add(innerBuilder.Build());
            // The controller is recorded whether or not the anticipation turned out to have any
            // steps.
            _builtAnticipators.Add(innerBuilder.GetBuiltController());
            
            return this;
        }

        public SingleReelStopActionBuilder ChangeVelocityIf(Vector2D newVelocity, int duration, Func<bool> condition)
        {
            if (condition())
            {
                ChangeVelocity(newVelocity, duration);
            }

            return this;
        }

        public SingleReelStopActionBuilder ChangeVelocity(Vector2D newVelocity, int duration)
        {
            Actions.Add(new ChangeVelocityForReelAction(_reelEngine, _reelIndex, newVelocity, duration));

            return this;
        }

        public SingleReelStopActionBuilder ChangeMaxVelocityIf(Vector2D newVelocity, Func<bool> condition)
        {
            if (condition())
            {
                ChangeMaxVelocity(newVelocity);
            }

            return this;
        }

        public SingleReelStopActionBuilder ChangeMaxVelocity(Vector2D newVelocity)
        {
            Actions.Add(new ChangeMaxVelocityForReelAction(_reelEngine, _reelIndex, newVelocity));

            return this;
        }

        public SingleReelStopActionBuilder AddStopAllAnticipations()
        {
            Actions.Add(new FuncIntervalAction(StopAllAnimations, true));

            return this;
        }

        /// <summary>
        /// Ends every recorded anticipation, then clears the list, so a second stop action ends
        /// only anticipations added after this one ran.
        /// </summary>
        private void StopAllAnimations()
        {
            foreach (var item in _builtAnticipators)
            {
                item.TryEndAnticipation();
            }

            _builtAnticipators.Clear();
        }

        public SingleReelStopActionBuilder AddReelNudgingIf(int reel, int offset, IList<int> winTape, Vector2D velocity, Func<bool> condition, CancellationToken token)
        {
            if (condition())
            {
                AddReelNudging(reel, offset, winTape, velocity, token);
            }

            return this;
        }

        public SingleReelStopActionBuilder AddReelNudging(int reel, int offset, IList<int> winTape, Vector2D velocity, CancellationToken token)
        {
            // Starts the nudge when the task is created, then completes when the engine reports
            // that reel stopped. The reel argument is used here, not this builder's own reel.
            System.Threading.Tasks.Task NudgeReel(CancellationToken t)
            {
                _reelEngine.NudgeReel(reel, (uint) offset, winTape, velocity);
                return _reelEngine.WaitReelStoppedAsync(reel, t);
            }

            Actions.Add(new LazyTaskAction(NudgeReel, token));

            return this;
        }

        public SingleReelStopActionBuilder AddCommonAnticipation(IAnticipationProvider anticipationProvider, int anticipationDuration, CancellationToken token)
        {
            // Start, a delay of anticipationDuration, then end. The provider's answer about
            // whether there is an anticipation decides for all three steps at once.
            Action<ReelAnticipationBuilder> anticipationAction =
                (anticipationBuilder) =>
                {
                    anticipationBuilder
                        .Initialize(anticipationProvider, token)
                        .AddStart()
                        .AddDelay(anticipationDuration)
                        .AddEnd();
                };

            AddAnticipation(anticipationAction);

            return this;
        }

        public SingleReelStopActionBuilder AddStartAnticipation(IAnticipationProvider anticipationProvider, CancellationToken token)
        {
            // Adds only the start step. It can be ended later by AddStopAllAnticipations, which
            // reaches it through the recorded controller.
            return AddAnticipation(b => b.Initialize(anticipationProvider, token).AddStart());
        }

        public SingleReelStopActionBuilder ForReel(int reelIndex, Action<SingleReelStopActionBuilder> exclusiveAction)
        {
            // For any other reel, exclusiveAction is not called at all, and the chain stays the
            // same.
            if (reelIndex == _reelIndex)
            {
                BuildInnerAction(exclusiveAction, BuildType.Series);
            }

            return this;
        }

        protected override SingleReelStopActionBuilder GetInnerBuilder(BuildType type)
        {
            // The inner builder shares this builder's engine, sound model and reel index, so
            // actions added through it target the same reel.
            return new SingleReelStopActionBuilder(_reelEngine, _soundModel, _reelIndex, type);
        }
    }
}
