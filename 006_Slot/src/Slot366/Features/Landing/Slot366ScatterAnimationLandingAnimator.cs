/*
 * Landing animator for scatter icons that chooses its behaviour by its engine index. On engines 0
 * and 1 a landed icon is handed to the scatter controller to be shown. On higher engines any
 * running action is stopped and replaced by one that starts the "anim" animation on the landed
 * entity. Initialize creates the action activator for that second path from the sounds scene's
 * frame pulse, so Initialize must run before a landing on a higher engine. The slot stop delay is
 * a fixed 100.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot366.Features.Scatters;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using Entity = Monosyne.Entities.Entity;

namespace TelmeRia.Slot.Slot.Slot366.Features.Landing
{
    internal class Slot366ScatterAnimationLandingAnimator : ParametricLandingAnimator
    {
        private readonly Slot366ScatterController _scatterController;
        /// <summary>
        /// Stays null until Initialize runs. Only the higher-engine landing path uses it.
        /// </summary>
        private ActionActivator _actionActivator;
        public Slot366ScatterAnimationLandingAnimator(
            Slot366ScatterController scatterController,
            ReelEngine reelEngine,
            int engineIndex,
            int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter,
            bool playLandingAfterStopPressed,
            int minIconsToWin,
            int[] maxIconsOnReel,
            params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, minIconsToWin, maxIconsOnReel, iconsIds)
        {
            _scatterController = scatterController;
        }

        public override void Initialize(ContainerNode soundsScene, IIconModel iconModel)
        {
            base.Initialize(soundsScene, iconModel);
            _actionActivator = new ActionActivator(soundsScene.GetFramePulse(), null);
        }

        protected override void StartLandingAnimation(Entity entity, List<IconIndex> icons, int index)
        {
            // Example: engine index 1 shows the scatter through the controller, while engine index
            // 2 plays the entity animation.
            if (_engineIndex < 2)
            {
                StartStandardLandingAnimation(entity, icons, index);
                return;
            }
            StartRespinsLandingAnimation(entity, icons, index);
        }

        private void StartStandardLandingAnimation(Entity entity, List<IconIndex> icons, int index)
        {
            // The entity is not used on this path. Only the icon at the given index and this
            // animator's engine index are passed on.
            var icon = icons[index];
            _scatterController.ShowScatter(_engineIndex, icon);
        }

        private void StartRespinsLandingAnimation(Entity entity, List<IconIndex> icons, int index)
        {
            // Only one landing action runs at a time, so a newer landing stops the previous action
            // before replacing it.
            if (_actionActivator.Action != null)
            {
                _actionActivator.Stop();
            }
            _actionActivator.Action = new FuncIntervalAction(
                () => _reelEngine.StartAnimation(entity, "anim"), true);
            _actionActivator.Start();
        }

        public override int GetSlotStopDelay()
        {
            return 100;
        }
    }
}
