/*
 * Turns a reel and a line into a position, and lists the positions that a given position affects.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot269.Sticky
{
    internal interface IFireworkPositionsCalculator
    {
        int GetPosition(int reel, int line);
        IList<int> GetAffectedPositions(int position);
    }
}
