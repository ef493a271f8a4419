/*
 * Free-spin big-icon engine id 3 and its reel index list, 1 to 3.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot409.Configs;

public class Slot409ReelEnginesConfig
{
    public List<int> FreeSpinBigIconEngineReelIndexes = new List<int> {1, 2, 3};
    public int FreeSpinBigIconEngineId = 3;
}
