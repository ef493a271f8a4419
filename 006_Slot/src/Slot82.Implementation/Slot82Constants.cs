/*
 * Icon ids that the Slot82 code reads as wild and split wild.
 */
namespace TelmeRia.Slot.Slot.Slot82;

internal class Slot82Constants
{
    public const int WildIconId = 2;
    public const int SplitWildIconId = 17;
}
