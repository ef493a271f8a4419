/*
 * Grid positions whose Value strings run from GRID_0 to GRID_2; Middle is 2, placed after Right.
 */
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot409.Model.Chest
{
    public enum Slot409GridType
    {
        [Value("GRID_0")] Left = 0,
        [Value("GRID_1")] Right = 1,
        [Value("GRID_2")] Middle = 2
    }
}
