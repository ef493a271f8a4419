using Monosyne;
using TelmeRia.Shared.Slot.SlotCommon.Slot268;
using TelmeRia.Slot.Slot.Slot214.Moving;

namespace TelmeRia.Slot.Slot.Slot268.FreeSpin.WalkingWild
{
    /// <summary>The walking wilds of the free spins: the regular ones, with the free spins' config and icons.</summary>
    public class Slot268WalkingWildFreeSpinsController : Slot268WalkingWildController
    {
        public Slot268WalkingWildFreeSpinsController(IFramePulse framePulse, ISlot268RegularConfig regularConfig,
            ISlot268FreeSpinConfig config, IMovableIconsController rightToLeft, IMovableIconsController leftToRight,
            Slot268WalkingWildSoundController sound, IMovableIconsController collision)
            : base(framePulse, regularConfig, config, rightToLeft, leftToRight, sound, collision)
        {
        }
    }
}
