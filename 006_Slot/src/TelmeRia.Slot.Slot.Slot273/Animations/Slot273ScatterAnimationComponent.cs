using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot125.Animations;

namespace TelmeRia.Slot.Slot.Slot273.Animations
{
    // The Slot273 family's scatter stop: all engines stop in series with anticipation and landing animations, as Slot125's.
    internal class Slot273ScatterAnimationComponent : Slot125ScatterAnimationComponent
    {
        public Slot273ScatterAnimationComponent(IList<ILandingAnimator> landingAnimators) : base(landingAnimators)
        {
        }
    }
}
