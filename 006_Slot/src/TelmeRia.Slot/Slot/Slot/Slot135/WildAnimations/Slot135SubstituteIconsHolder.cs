using System.Linq;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;

namespace TelmeRia.Slot.Slot.Slot135.WildAnimations
{
    internal class Slot135SubstituteIconsHolder : ISubstituteIconsHolder
    {
        public int[] ActivatedIcons { get; }
        
        /// <summary>
        /// Supplies activated icon ids 19 through 28 (ten values) and maps every icon id to
        /// substitute id 2.
        /// </summary>
        public Slot135SubstituteIconsHolder()
        {
            ActivatedIcons = Enumerable.Range(19, 10).ToArray();
        }
        
        public int GetSubstituteIconId(int iconId)
        {
            return 2;
        }
    }
}
