using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot376.Model.MysteryReplacement;

namespace TelmeRia.Slot.Slot.Slot376.Features.ViewReels
{
    /// <summary>
    /// Puts the mystery icons' replacements into the view reels: each replacement's place (reel, line) shows its
    /// ToIconId. Places outside the view reels are left as they are.
    /// </summary>
    public class Slot376ViewReelsModifier : ISlot376ViewReelsModifier
    {
        public void UpdateViewReels(List<List<int>> viewReels, List<Slot376MysteryIconReplacementModel> replacements, bool isBaseGame = false)
        {
            if (viewReels == null || replacements == null)
            {
                return;
            }

            foreach (var replacement in replacements)
            {
                var reel = replacement.Position.X;
                var line = replacement.Position.Y;
                if (reel < 0 || reel >= viewReels.Count || line < 0 || line >= viewReels[reel].Count)
                {
                    continue;
                }

                viewReels[reel][line] = replacement.ToIconId;
            }
        }
    }
}
