using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot144;

namespace TelmeRia.Slot.Slot.Slot203.Landing
{
    /// <summary>The scatters' landing of slot 203 and the slots built on it: Slot144's, a scatter lands while three can still come.</summary>
    internal class Slot203ScatterLandingAnimator : Slot144ScatterLandingAnimator
    {
        public Slot203ScatterLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed, params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
        {
        }
    }
}
