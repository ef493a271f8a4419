/*
 * Modifies view reels passed as nested int lists and returns nothing.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.IconEnumerator
{
    public interface IViewReelsModifier
    {
        void Modify(List<List<int>> viewReels);
    }
}
