using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot119.FreeSpins
{
    /// <summary>
    /// A place the slot 119 free spins coins fly to: the coins slot that shows it filled, the node the coin flies to,
    /// and the progress it stands for.
    /// </summary>
    public class Slot119FlyTarget
    {
        public int Progress { get; set; }

        public ControlNode CoinsSlot { get; set; }

        public AbstractNode FlyObjectTarget { get; set; }
    }
}
