/*
 * Landing animation component whose animators are Slot366ScatterAnimationLandingAnimator or a
 * subtype, and which shows scatters when landings end. GetParameters puts the scatter controller
 * in front of the base parameter list, matching the animator constructor, whose first parameter is
 * that controller. Initialize attaches a handler to each animator's OnLandingEnded event after the
 * base has run, and Deinitialize detaches it before the base tears down. When a landing ends on
 * engine 0 or 1, a scatter is shown for the reel, line and icon reported. Landings on other
 * engines are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot366.Features.Scatters;
using Monosyne.Components;
using Monosyne.Entities;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot366.Features.Landing
{
    internal class Slot366ScatterLandingAnimationComponent<T> : ParametricLandingAnimationComponent<T>
        where T : Slot366ScatterAnimationLandingAnimator
    {
        private readonly Slot366ScatterController _scatterController;

        public Slot366ScatterLandingAnimationComponent(
            Slot366ScatterController scatterController,
            IList<int> enginesIndexes,
            bool playLandingAfterStopPressed,
            int minIconsToWin,
            int[] maxIconOnReel = null,
            params int[] iconsIds)
            : base(enginesIndexes, playLandingAfterStopPressed, minIconsToWin, maxIconOnReel, iconsIds)
        {
            _scatterController = scatterController;
        }

        protected override object[] GetParameters(
            ReelEngine reelEngine,
            int engineIndex,
            int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter,
            GameComponent soundsScene,
            IIconModel iconModel,
            bool playLandingAfterStopPressed,
            int[] iconsIds)
        {
            var parameters = base.GetParameters(
                reelEngine,
                engineIndex,
                gameSubTypeId,
                viewReelsGetter,
                soundsScene,
                iconModel,
                playLandingAfterStopPressed,
                iconsIds);
            // Order matters: the controller has to come first and the base parameters follow in
            // their own order.
            return new object[] {_scatterController}.Concat(parameters).ToArray();
        }
        
        public override void Initialize()
        {
            base.Initialize();
            // This runs after base.Initialize, so the handler is attached to the animators present
            // at that point.
            _landingAnimators.ForEach(x => x.OnLandingEnded += OnLandingEnded);
        }

        public override void Deinitialize()
        {
            // Handlers are detached before base.Deinitialize, mirroring the order used in
            // Initialize.
            _landingAnimators.ForEach(x => x.OnLandingEnded -= OnLandingEnded);
            base.Deinitialize();
        }

        private void OnLandingEnded(int engineIndex, int reelIndex, int lineIndex, int iconId)
        {
            // This matches the animator's split. Engines 0 and 1 show scatters here, and higher
            // indexes return without doing anything.
            if (engineIndex >= 2)
            {
                return;
            }
            var icon = new IconIndex(reelIndex, lineIndex, iconId, true);
            _scatterController.ShowScatter(engineIndex, icon);
        }
    }
}
