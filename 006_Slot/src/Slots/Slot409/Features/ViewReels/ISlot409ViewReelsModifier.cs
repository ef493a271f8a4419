/*
 * Receives a nested integer list of view reels and returns nothing.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot409.Features.ViewReels
{
    public interface ISlot409ViewReelsModifier
    {
        void UpdateViewReels(List<List<int>> viewReels);
    }
}
