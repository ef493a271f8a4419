using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot135.WildAnimations;

namespace TelmeRia.Slot.Slot.Slot148
{
    /// <summary>Finds every cell of the stopped reels that holds one of the given icons (as slot 180's finder).</summary>
    internal class Slot148SubstituteIconsFinder : Slot135IconsFinder
    {
        public override IList<IconIndex> FindIcons(params int[] icons)
        {
            return GetWildList(icons);
        }
    }
}
