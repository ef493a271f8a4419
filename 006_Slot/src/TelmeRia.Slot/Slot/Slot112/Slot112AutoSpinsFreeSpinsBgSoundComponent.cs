using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot112
{
    /// <summary>The background loops of slot 112 while auto spins, free spins and re-spins run.</summary>
    internal class Slot112AutoSpinsFreeSpinsBgSoundComponent : AutoSpinsFreeSpinsSoundComponent
    {
        public Slot112AutoSpinsFreeSpinsBgSoundComponent(SlotStateListenerComponent stateListener) : base(stateListener)
        {
        }
    }
}
