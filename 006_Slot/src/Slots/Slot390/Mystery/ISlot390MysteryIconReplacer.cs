/*
 * Handles mystery icon replacement: checking for any replacement, replacing icons, reverting
 * replacements in the given view reels and updating the re-spin view reels.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Model.MysteryIconReplacement;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot390.Mystery
{
    public interface ISlot390MysteryIconReplacer
    {
        bool IsAnyReplacement();
        void ReplaceIcons();

        /// <summary>
        /// viewReels is a nested list of integers that is paired with a list of replacement models.
        /// </summary>
        void RevertMysteryIcon(List<List<int>> viewReels,
            List<SlotMysteryIconReplacementModel> replacements);

        /// <summary>
        /// The explicit public modifier is allowed on interface members from C# 8 onward; interface
        /// members are public either way.
        /// </summary>
        public void UpdateRespinViewReelsMysteryIcon(List<List<int>> viewReels,
            List<SlotMysteryIconReplacementModel> replacements);
    }
}
