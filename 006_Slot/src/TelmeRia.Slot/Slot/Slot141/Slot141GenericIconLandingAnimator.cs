using System;
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot141
{
    /// <summary>
    /// The landing of slot 141's icons (scatters, wheel of fortune) on the regular spins' engines: each lands with its
    /// animation, sound and stop delay.
    /// </summary>
    internal class Slot141GenericIconLandingAnimator : BaseLandingAnimator
    {
        public Slot141GenericIconLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed, params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
        {
        }
    }
}
