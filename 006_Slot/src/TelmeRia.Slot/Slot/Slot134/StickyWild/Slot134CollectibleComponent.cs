namespace TelmeRia.Slot.Slot.Slot134.StickyWild
{
    /// <summary>The collectable icons stick on the reels through the collectable free spins, as the sticky wilds do.</summary>
    internal class Slot134CollectibleComponent : Slot134StickyWildComponent
    {
        public Slot134CollectibleComponent(Slot134CollectibleHelper helper) : base(helper)
        {
        }
    }
}
