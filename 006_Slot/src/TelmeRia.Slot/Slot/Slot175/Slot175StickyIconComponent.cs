namespace TelmeRia.Slot.Slot.Slot175
{
    using TelmeRia.Slot.Slot.Slot129;

    /// <summary>
    /// Slot 175's sticky icons: the wild volcano (the helper's icon, Slot175Constants.WildVolcanoIconId) sticks where it
    /// lands while the free spins go on, as slot 129's sticky wild does.
    /// </summary>
    internal class Slot175StickyIconComponent : Slot129StickyWildComponent
    {
        public Slot175StickyIconComponent(BaseStickyWildHelper helper)
            : base(helper)
        {
        }
    }
}
