using System;
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot137
{
    /// <summary>
    /// The landing of the scatters of slot 137's family (305, 360): every scatter that stops on a reel of the
    /// regular mode's engines lands with its animation, sound and stop delay.
    /// </summary>
    internal class Slot137ScatterLandingAnimator : BaseLandingAnimator
    {
        public Slot137ScatterLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed, params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
        {
        }
    }
}
