/*
 * Holds a minigame outcome: the packs in item order, the chosen index into them, and the new pick
 * and multiplier totals.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Minigame
{
    public class Slot311MinigameResult
    {
        public int Selection { get; set; }
        public int Multiplier { get; set; }
        public int Picks { get; set; }
        public IList<Slot311MinigamePack> Packs { get; set; }

        public Slot311MinigamePack GetWinnedPack()
        {
            return Packs[Selection];
        }
    }
}
