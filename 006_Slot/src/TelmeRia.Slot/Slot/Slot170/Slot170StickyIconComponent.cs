using TelmeRia.Slot.Slot.Slot129;

namespace TelmeRia.Slot.Slot.Slot170
{
    /// <summary>
    /// Slot 170's sticky wilds in the free spins: the helper's icon (the transformed wild) sticks where it lands, as
    /// slot 129's sticky wild does; the response provider puts regular icons under the sticked ones.
    /// </summary>
    internal class Slot170StickyIconComponent : Slot129StickyWildComponent
    {
        public Slot170StickyIconComponent(BaseStickyWildHelper helper) : base(helper)
        {
        }
    }
}
