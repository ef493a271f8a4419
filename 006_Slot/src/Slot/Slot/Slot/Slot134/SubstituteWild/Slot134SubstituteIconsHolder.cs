/*
 * Maps the x2 and x3 wild icons to their substitute ids, 16 to 23 and 17 to 24. The base class
 * does the lookup and exposes the keys as activated icons.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot134.SubstituteWild
{
    public class Slot134SubstituteIconsHolder : Slot134BaseSubstituteIconsHolder
    {
        protected override Dictionary<int, int> SubstituteIcons { get; } = new Dictionary<int, int>
        {
            { Slot134Constants.WildIconX2Id, Slot134Constants.WildSubstituteIconX2Id },
            { Slot134Constants.WildIconX3Id, Slot134Constants.WildSubstituteIconX3Id }
        };
    }
}
