/*
 * An immutable pair that maps one icon id to another, with both values set once through the
 * constructor.
 */
namespace TelmeRia.Slot.Slot.Slot383.Model
{
    public class Slot383MysteryReplacementModel
    {
        public readonly int FromIcon;
        public readonly int ToIcon;

        public Slot383MysteryReplacementModel(int fromIcon, int toIcon)
        {
            FromIcon = fromIcon;
            ToIcon = toIcon;
        }
    }
}
