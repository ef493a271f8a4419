using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot144;

namespace TelmeRia.Slot.Slot.Slot188
{
    /// <summary>Slot 188's regular spin: its reels stop as Slot144's do, with the landing of its scatter and bingo ball icons.</summary>
    internal class Slot188RegularSpinAnimationComponent : Slot144RegularSpinAnimationComponent
    {
        public Slot188RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators) : base(landingAnimators)
        {
        }
    }
}
