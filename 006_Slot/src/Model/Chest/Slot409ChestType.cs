/*
 * Chest types with explicit integer values. Each member carries a Value string, and Undefined is
 * 0.
 */
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot409.Model.Chest
{
    public enum Slot409ChestType
    {
        [Value("Undefined")] Undefined = 0,
        [Value("BROWN")] Brown = 1,
        [Value("BLACK")] Black = 2,
        [Value("WHITE")] White = 3
    }
}
