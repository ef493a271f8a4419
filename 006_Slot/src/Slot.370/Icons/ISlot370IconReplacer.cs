/*
 * Replaces icons using the nested list of int values passed as iconPositions.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot370.Icons
{
    public interface ISlot370IconReplacer
    {
        public void ReplaceIcons(List<List<int>> iconPositions);
    }
}
