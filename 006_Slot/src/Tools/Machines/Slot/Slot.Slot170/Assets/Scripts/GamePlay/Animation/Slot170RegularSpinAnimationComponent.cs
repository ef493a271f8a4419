/*
 * Narrows the inherited Slot137 regular-spin animation so that it rotates every reel engine except
 * the one at AnimEngineIndex. The constructor only passes its arguments on to the base.
 */
using TelmeRia.Core;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TelmeRia.Slot.Slot.Slot137.Animations;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot170
{
    internal class Slot170RegularSpinAnimationComponent : Slot137RegularSpinAnimationComponent
    {
        /// <summary>
        /// Filters by position, not by identity: with AnimEngineIndex 5 and six engines, indices
        /// 0–4 are kept. Being expression-bodied, it builds a new read-only list on every access.
        /// </summary>
        protected override ReadOnlyCollection<ReelEngine> RotationReelEngines
            => _reelEngines.Where((t, i) => i != Slot170Constants.AnimEngineIndex)
                .ToList()
                .AsReadOnly();

        public Slot170RegularSpinAnimationComponent(
            IAnimMultiReelEngine animMultiReelEngine,
            IList<ILandingAnimator> landingAnimators) : base(
            animMultiReelEngine,
            landingAnimators)
        {
        }
    }
}
