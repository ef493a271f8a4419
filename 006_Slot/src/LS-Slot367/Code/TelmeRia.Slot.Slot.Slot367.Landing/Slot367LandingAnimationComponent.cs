/*
 * Binds the parametric landing animation component to Slot367LandingAnimator. The engine indexes,
 * the stop-pressed flag, the minimum icons to win, the optional per-reel maximums (null by
 * default) and the icon ids all pass unchanged to the base.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot367.Landing
{
    internal class Slot367LandingAnimationComponent : ParametricLandingAnimationComponent<Slot367LandingAnimator>
    {
        public Slot367LandingAnimationComponent(IList<int> enginesIndexes, bool playLandingAfterStopPressed, int minIconsToWin, int[] maxIconOnReel = null,
            params int[] iconsIds) :
            base(
                enginesIndexes,
                playLandingAfterStopPressed,
                minIconsToWin,
                maxIconOnReel,
                iconsIds)
        {
        }
    }
}
