using System;
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot129
{
    /// <summary>
    /// The landing of the scatters of slot 129 (and the slots built on it): every scatter that stops on a reel lands
    /// with its animation, sound and stop delay.
    /// </summary>
    internal class Slot129ScatterLandingAnimator : BaseLandingAnimator
    {
        public Slot129ScatterLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed, params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
        {
        }
    }
}
