using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot340.Animations
{
    // The landing of 340's cash icons: each lands with its animation, and one sound (the first icon's) plays for them all.
    internal class Slot340SingleSoundLandingAnimator : BaseLandingAnimator
    {
        public Slot340SingleSoundLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed, params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
        {
        }

        protected override int GetIconIdForPlayLandingSound(List<IconIndex> icons) =>
            icons.Count == 0 ? -1 : _iconsIds[0];
    }
}
