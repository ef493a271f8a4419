using TelmeRia.Shared.Slot.Components.ReelsEffects;

namespace TelmeRia.Slot.Slot.Slot188
{
    /// <summary>
    /// Slot 188's wild reel indicators: the shared WildReelComponent (a reel all of the wild icon shows its
    /// wild_reel_{n} indicator until the reels spin again) under the name the slot's builders and slot 214 use.
    /// </summary>
    internal class Slot188WildReelComponent : WildReelComponent
    {
        public Slot188WildReelComponent(int wildIconId) : base(wildIconId)
        {
        }
    }
}
