using System.Collections.Generic;
using TelmeRia.Shared.Slot.SlotCommon.Slot222.Config;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot264
{
    /// <summary>
    /// Slot 264's (and 263's) scatter anticipation: for each reel, the most scatter icons that still can make a win
    /// (the scatter animation component stops anticipating past it). The slot's config gives the values.
    /// </summary>
    public class Slot264AnticipationMaxIconForWinConfig : ISlot222AnticipationMaxIconForWinConfig
    {
        public IList<int> AnticipationMaxIconForWin { get; set; } = new List<int>();
    }
}
