/*
 * Lets a reels list apply a modifier to itself in place through an extension method call.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.IconEnumerator
{
    public static class ViewReelsModifierExtensions
    {
        public static void ApplyModifier(this List<List<int>> viewReels, IViewReelsModifier modifier)
        {
            modifier.Modify(viewReels);
        }
    }
}
