using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot144;

namespace TelmeRia.Slot.Slot.Slot215.Landing
{
    /// <summary>The bonus icons' landing of slot 215: like the scatters' (Slot144's), a bonus icon lands while three can still come.</summary>
    internal class Slot215BonusLandingAnimator : Slot144ScatterLandingAnimator
    {
        public Slot215BonusLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed, params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
        {
        }
    }
}
