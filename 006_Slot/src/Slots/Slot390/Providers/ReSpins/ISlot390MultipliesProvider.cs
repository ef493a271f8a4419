/*
 * Re-spin multiplier lookups: green multiplier positions and values, destination row ids,
 * multipliers per row, the row multiplier for a position, a check for any multiplier, and a
 * default per icon id.
 */
using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot390.Providers.ReSpins
{
    public interface ISlot390MultipliesProvider
    {
        List<Point> GetGreenMultiplierIconPositions();
        int GetGreenMultiplierForPosition(Point position);
        int GetDestinationRowId(Point position);
        /// <summary>
        /// isRecovery defaults to false, and the result maps one int to another.
        /// </summary>
        Dictionary<int, int> GetMultipliersByRow(bool isRecovery = false);
        int GetRowMultiplierForIconPosition(Point position);
        bool AnyMultiplier();
        int GetDefaultMultiplier(int iconId);
    }
}
