/*
 * Updates a nested list of view reels with mystery icon replacement models. isBaseGame defaults to
 * false when it is left out.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot376.Model.MysteryReplacement;

namespace TelmeRia.Slot.Slot.Slot376.Features.ViewReels
{
    public interface ISlot376ViewReelsModifier
    {
        void UpdateViewReels(List<List<int>> viewReels, List<Slot376MysteryIconReplacementModel> replacements, bool isBaseGame = false);
    }
}
