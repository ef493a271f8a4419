using System;
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot155.Landing
{
    /// <summary>
    /// The landing of the scatters of slot 155 (and 176, 170): every scatter that stops on a reel of the regular
    /// engine lands with its animation, sound and stop delay.
    /// </summary>
    internal class Slot155ScatterLandingAnimator : BaseLandingAnimator
    {
        public Slot155ScatterLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed, params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
        {
        }
    }
}
