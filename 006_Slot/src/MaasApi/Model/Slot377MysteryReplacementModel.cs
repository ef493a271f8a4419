/*
 * Immutable from/to icon-id pair; both readonly fields are set once in the constructor.
 */
namespace TelmeRia.Slot.Slot.Slot377.Model
{
    public class Slot377MysteryReplacementModel
    {
        public readonly int FromIcon;
        public readonly int ToIcon;

        public Slot377MysteryReplacementModel(int fromIcon, int toIcon)
        {
            FromIcon = fromIcon;
            ToIcon = toIcon;
        }
    }
}
