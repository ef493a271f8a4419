using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot221;

namespace TelmeRia.Slot.Slot.Slot344.Animation
{
    /// <summary>
    /// Slot 344's regular spin: the reels stop with the landing animations of its landing icons (slot 221's).
    /// </summary>
    internal class Slot344RegularSpinAnimationComponent : Slot221RegularAnimationComponent
    {
        public Slot344RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators) : base(landingAnimators)
        {
        }
    }
}
