/*
 * Supplies the Slot370 default sound names for the free-spin, auto-spin and respin backgrounds,
 * passing them with the state listener to the shared base component.
 */
using TelmeRia.Shared.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot370.Sounds;

internal class Slot370AutoSpinsFreeSpinsSoundComponent : AutoSpinsFreeSpinsSoundComponent
{
    public Slot370AutoSpinsFreeSpinsSoundComponent(
        SlotStateListenerComponent stateListener,
        string freeSpinSoundName = "free_spins_bg",
        string autoSpinSoundName = "reels_spin_1",
        string respinSoundName = "respin_background")
        : base(stateListener,freeSpinSoundName,autoSpinSoundName,respinSoundName)
    {
    }
}
