using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot211
{
    /// <summary>Slot 211's fixed values: the progressive ids of its jackpots, in the panel's order.</summary>
    internal static class Slot211Constants
    {
        public static readonly IList<int> JackpotProgressiveIds = new[] { 0, 1, 2, 3 };
    }
}
