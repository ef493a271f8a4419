/*
 * Finds icons by passing the requested icon ids straight to the inherited GetWildList lookup.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot135.WildAnimations;

namespace TelmeRia.Slot.Slot.Slot180.RandomFeatures
{
    internal class Slot180IconsFinder : Slot135IconsFinder
    {
        public override IList<IconIndex> FindIcons(params int[] icons)
        {
            return GetWildList(icons);
        }
    }
}
