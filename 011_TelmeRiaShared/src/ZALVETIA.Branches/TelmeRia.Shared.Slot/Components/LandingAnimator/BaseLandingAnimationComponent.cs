/*
 * Fans one landing-animation component out to a BaseLandingAnimator for each configured reel
 * engine of a multi-engine machine. Initialize builds the animators in the order of the engine
 * index list. GetDelayForReel relies on that order to map an engine index back to its animator.
 * Accelerate and StopPressed messages, response processing, Unsubscribe and Run are forwarded to
 * every animator. The slot stop delay is the largest of the animators' delays.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common;

namespace TelmeRia.Slot.Components.LandingAnimator
{
    public class BaseLandingAnimationComponent : ListenerSlotComponent, ILandingAnimator, IRunnerComponent,
        IListener<Accelerate>, IListener<StopPressed>
    {
        protected readonly IList<int> _enginesIndexes;
        protected readonly int[] _iconsIds;
        protected readonly bool _playLandingAfterStopPressed;

        /// <summary>
        /// Kept in the same order as _enginesIndexes, so position i serves engine
        /// _enginesIndexes[i].
        /// </summary>
        protected readonly List<BaseLandingAnimator> _landingAnimators = new List<BaseLandingAnimator>();

        public BaseLandingAnimationComponent(IList<int> enginesIndexes, 
            bool playLandingAfterStopPressed,
            params int[] iconsIds)
        {
            _enginesIndexes = enginesIndexes;
            _playLandingAfterStopPressed = playLandingAfterStopPressed;
            _iconsIds = iconsIds;
        }

        public override void Initialize()
        {
            base.Initialize();

            // This is a direct cast, so the component needs a MultiEngineMachineEnvironment;
            // BaseSingleLandingAnimationComponent replaces Initialize so this cast never runs for
            // it.
            var machineEnvironment = (MultiEngineMachineEnvironment) MachineEnvironment;

            var reelEngines = machineEnvironment.MultiReelEngines.ReelEngines;
            var responseHolder = machineEnvironment.MultiResponseHolder;

            CreateLandingAnimators(reelEngines, responseHolder, machineEnvironment);
        }

        protected virtual void CreateLandingAnimators(ReadOnlyCollection<ReelEngine> reelEngines, 
            MultiEngineResponseHolder responseHolder, 
            MultiEngineMachineEnvironment multiEnvironment)
        {
            foreach (var engineIndex in _enginesIndexes)
            {
                var reelEngine = reelEngines[engineIndex];
                var localEngineIndex = engineIndex;

                // The view reels are read through a getter when a response is processed rather
                // than captured now, so each spin sees the holder's current sub-view for that
                // engine.
                var landingAnimator = CreateLandingAnimator(reelEngine, engineIndex, multiEnvironment.GameInfo.gameSubTypeId,
                    () => responseHolder.SubViewReels[localEngineIndex],
                    multiEnvironment.SoundsScene,
                    multiEnvironment.IconModel,
                    _playLandingAfterStopPressed, _iconsIds);
                _landingAnimators.Add(landingAnimator);
            }
        }

        protected virtual BaseLandingAnimator CreateLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId, Func<List<List<int>>> viewReelsGetter,
            ContainerNode soundsScene,
            IIconModel iconModel,
            bool playLandingAfterStopPressed, int[] iconsIds)
        {
            var result = new BaseLandingAnimator(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds);
            result.Initialize(soundsScene, iconModel);
            return result;
        }

        public override void Unsubscribe()
        {
            _landingAnimators.ForEach(x => x.Unsubscribe());

            base.Unsubscribe();
        }

        /// <summary>
        /// A new spin clears the stop-pressed state, so landings play and delay normally again.
        /// </summary>
        public virtual void Handle(Accelerate message)
        {
            _landingAnimators.ForEach(x => x.ResetStopPressed());
        }

        /// <summary>
        /// Marks a user stop on every animator; each animator then decides whether landing is still
        /// in progress from its own pending icons.
        /// </summary>
        public virtual void Handle(StopPressed message)
        {
            _landingAnimators.ForEach(x => x.SetStopPressed());
        }

        public void ProcessResponse(SpinResponse current, SpinResponse previous)
        {
            _landingAnimators.ForEach(x => x.ProcessResponse(current, previous));
        }

        public virtual int GetDelayForReel(int engineIndex, int reelIndex)
        {
            // Turns the engine index into a list position; for example, indexes {2, 5} with
            // engineIndex 5 give position 1. An engine this component does not drive gets a delay
            // of 0.
            var indexOf = _enginesIndexes.IndexOf(engineIndex);
            if (indexOf < 0)
                return 0;
            return _landingAnimators[indexOf].GetDelayForReel(engineIndex, reelIndex);
        }

        public int GetSlotStopDelay()
        {
            // Needs at least one animator, because Max over an empty list throws.
            return _landingAnimators.Max(x => x.GetSlotStopDelay());
        }

        /// <summary>
        /// Cuts short every running landing animation, clears the stop delays and stops the landing
        /// sounds on each animator.
        /// </summary>
        public virtual void Run(Awaiter<bool> awaiter)
        {
            _landingAnimators.ForEach(x => x.StopAllLandingAnimations());
        }
    }
}
