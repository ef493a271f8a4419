using TelmeRia.Shared.Slot.Components.ReelsEffects;

namespace TelmeRia.Slot.Slot.Slot235.Animations
{
    /// <summary>
    /// Slot 235's wild reel indicators of its elven wild: a reel all of the elven wild icon shows its wild_reel_{n}
    /// indicator until the reels spin again, as Slot188WildReelComponent does for the plain wild (the nodes are a guess).
    /// </summary>
    internal class Slot235WildReelComponent : WildReelComponent
    {
        public Slot235WildReelComponent(int elvenWildIconId) : base(elvenWildIconId)
        {
        }
    }
}
