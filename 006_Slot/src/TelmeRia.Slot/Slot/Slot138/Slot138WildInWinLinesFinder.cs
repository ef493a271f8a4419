using TelmeRia.Slot.Slot.Slot134.SubstituteWild;

namespace TelmeRia.Slot.Slot.Slot138
{
    /// <summary>The multiplier wilds in the win lines that explode into their substitutes: 134's finder.</summary>
    internal class Slot138WildInWinLinesFinder : Slot134IconsInWinLinesFinder
    {
    }
}
