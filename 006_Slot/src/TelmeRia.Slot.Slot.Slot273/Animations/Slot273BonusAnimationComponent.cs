using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot125.Animations;

namespace TelmeRia.Slot.Slot.Slot273.Animations
{
    // The Slot273 family's bonus stop: all engines stop in series with anticipation and landing animations, as Slot125's.
    internal class Slot273BonusAnimationComponent : Slot125BonusAnimationComponent
    {
        public Slot273BonusAnimationComponent(IList<ILandingAnimator> landingAnimators) : base(landingAnimators)
        {
        }
    }
}
