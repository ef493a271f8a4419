using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot148
{
    /// <summary>Slot 148's random wild icons: each gets its repeated "anim" animation prepared, as landed icons do.</summary>
    internal class Slot148RandomWildIconComponent : LandedIconComponent
    {
        public Slot148RandomWildIconComponent(IList<int> randomWildIconIds)
            : base(randomWildIconIds, "anim")
        {
        }
    }
}
