using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot144;

namespace TelmeRia.Slot.Slot.Slot159.Animation
{
    /// <summary>Slot159's regular spin: its reel stops as Slot144's do, waiting for the landing of its long icon.</summary>
    internal class Slot159RegularSpinAnimationComponent : Slot144RegularSpinAnimationComponent
    {
        public Slot159RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators) : base(landingAnimators)
        {
        }
    }
}
