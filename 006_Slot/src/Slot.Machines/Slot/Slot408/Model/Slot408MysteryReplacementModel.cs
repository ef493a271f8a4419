/*
 * Immutable pair of icon ids, one replaced and one it becomes, fixed at construction.
 */
namespace TelmeRia.Slot.Slot.Slot408.Model
{
    public class Slot408MysteryReplacementModel
    {
        public readonly int FromIcon;
        public readonly int ToIcon;

        public Slot408MysteryReplacementModel(int fromIcon, int toIcon)
        {
            FromIcon = fromIcon;
            ToIcon = toIcon;
        }
    }
}
