using TelmeRia.Slot.Slot.Slot134.SubstituteWild;

namespace TelmeRia.Slot.Slot.Slot138
{
    /// <summary>The multiplier wilds in the win lines play and turn into their substitutes, as 134's do.</summary>
    internal class Slot138SubstituteWildComponent : Slot134SubstituteWildComponent
    {
        public Slot138SubstituteWildComponent(Slot138WildInWinLinesFinder iconFinder, Slot138SubstituteWildIconsHolder substituteIcons)
            : base(iconFinder, substituteIcons)
        {
        }
    }
}
