/*
 * Wraps Slot144's spin animation components for slot 185. The regular, scatter and free spin
 * components each pass their landing animators straight to the Slot144 base, and the bonus
 * component takes none.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot144;

namespace TelmeRia.Slot.Slot.Slot185
{
    // Slot185's win animations: Slot144's, whose reels stop with the landing animations of the landing animators.

    internal class Slot185RegularSpinAnimationComponent : Slot144RegularSpinAnimationComponent
    {
        /// <summary>
        /// The list goes unchanged to the base; this class adds no behaviour of its own.
        /// </summary>
        public Slot185RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators) : base(landingAnimators)
        {
        }
    }

    internal class Slot185ScatterAnimationComponent : Slot144ScatterAnimationComponent
    {
        public Slot185ScatterAnimationComponent(IList<ILandingAnimator> landingAnimators) : base(landingAnimators)
        {
        }
    }

    internal class Slot185FreeSpinAnimationComponent : Slot144FreeSpinAnimationComponent
    {
        public Slot185FreeSpinAnimationComponent(IList<ILandingAnimator> landingAnimators) : base(landingAnimators)
        {
        }
    }

    internal class Slot185BonusAnimationComponent : Slot144BonusAnimationComponent
    {
    }
}
