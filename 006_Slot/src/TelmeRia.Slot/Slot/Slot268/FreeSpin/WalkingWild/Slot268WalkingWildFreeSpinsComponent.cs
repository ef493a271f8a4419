using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot268.FreeSpin.WalkingWild
{
    /// <summary>268's walking wilds in the free spins (in their own container).</summary>
    public class Slot268WalkingWildFreeSpinsComponent : Slot268WalkingWildComponent
    {
        public Slot268WalkingWildFreeSpinsComponent(Slot268WalkingWildFreeSpinsController controller)
            : base(controller, new FreeSpinsActivityEngineDetector())
        {
        }
    }
}
