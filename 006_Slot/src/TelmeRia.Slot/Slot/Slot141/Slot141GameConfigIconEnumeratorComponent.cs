using TelmeRia.Slot.Slot.Slot141.Reels;
using TelmeRia.Slot.Slot.Slot148;

namespace TelmeRia.Slot.Slot.Slot141
{
    /// <summary>The icons the reels spin on: the game config's, the free spins' made by the reels substitute helper.</summary>
    internal class Slot141GameConfigIconEnumeratorComponent : Slot148GameConfigIconEnumeratorComponent
    {
        public Slot141GameConfigIconEnumeratorComponent(IReelsSubstituteHelper helper) : base(helper)
        {
        }
    }
}
