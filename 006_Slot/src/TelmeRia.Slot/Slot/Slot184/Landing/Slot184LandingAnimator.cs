/*
 * Landing animator for slot 184 that treats a single icon as enough to play landing, and chains
 * each landing into a looping animation. StartLandingAnimation cancels any running sequence, then
 * plays the base landing. It waits the first landing length minus 100 and then starts the repeated
 * animation on the same entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Core.BaseGame;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot184.Landing
{
    class Slot184LandingAnimator : ConditionalLandingAnimator
    {
        private ActionActivator _actionActivator;

        protected override int MinimumLandingIconsToWin => 1;

        public Slot184LandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId, Func<List<List<int>>> viewReelsGetter,
            bool playLandingAfterStopPressed, params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
        {
        }

        public override void Initialize(ContainerNode soundsScene, IIconModel iconModel)
        {
            base.Initialize(soundsScene, iconModel);

            // Created here, so StartLandingAnimation must not run before Initialize.
            _actionActivator = new ActionActivator(soundsScene.GetFramePulse(), null);
        }

        protected override void StartLandingAnimation(Monosyne.Entities.Entity entity, List<IconIndex> icons, int index)
        {
            // A new landing interrupts the previous sequence, which may then never reach its
            // repeated animation.
            if (_actionActivator.Action != null)
            {
                _actionActivator.Stop();
            }

            // Copied so that later changes to the caller's list cannot alter what the deferred
            // base call receives.
            var savedIcons = new List<IconIndex>(icons);

            _actionActivator.Action = new SequenceInterval(
                    new FuncIntervalAction(() => base.StartLandingAnimation(entity, savedIcons, index), true),
                    new EmptyIntervalAction(_landingAnimationLengths.First() - 100),
                    new FuncIntervalAction(() => _reelEngine.StartAnimation(entity, "repeated", null), true)
            );

            _actionActivator.Start();
        }
    }
}
