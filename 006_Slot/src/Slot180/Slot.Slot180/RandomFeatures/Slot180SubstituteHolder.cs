/*
 * Supplies substitute-wild settings: the activated icons are the keys of the post-icon transition
 * table, and every icon is replaced by id 2.
 */
using System.Linq;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;

namespace TelmeRia.Slot.Slot.Slot180.RandomFeatures
{
    public class Slot180SubstituteHolder : ISubstituteIconsHolder
    {
        public int[] ActivatedIcons { get; }

        public Slot180SubstituteHolder()
        {
            ActivatedIcons = Slot180Constants.RandomFeatureMultiplierPostIconTransitions.Keys.ToArray();
        }

        public int GetSubstituteIconId(int iconId)
        {
            return 2;
        }
    }
}
