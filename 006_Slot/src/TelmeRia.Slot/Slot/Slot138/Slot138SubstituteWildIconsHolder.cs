using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;

namespace TelmeRia.Slot.Slot.Slot138
{
    /// <summary>The x2 and x3 wilds and the icons they turn into once they have exploded.</summary>
    internal class Slot138SubstituteWildIconsHolder : Slot134BaseSubstituteIconsHolder
    {
        protected override Dictionary<int, int> SubstituteIcons { get; } = new Dictionary<int, int>
        {
            { Slot138Constants.WildX2Id, Slot138Constants.SubstitutedWildX2Id },
            { Slot138Constants.WildX3Id, Slot138Constants.SubstitutedWildX3Id }
        };
    }
}
