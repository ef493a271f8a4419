using TelmeRia.Shared.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot204
{
    /// <summary>
    /// The Slot204 family's free spins, auto spins and re-spins background sounds (the common sound names).
    /// </summary>
    internal class Slot204SoundComponent : AutoSpinsFreeSpinsSoundComponent
    {
        public Slot204SoundComponent(SlotStateListenerComponent stateListener)
            : base(stateListener)
        {
        }
    }
}
