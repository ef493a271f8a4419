/*
 * Adds to the base auto and free-spin sounds: the free-spin background stops when the rising-wild
 * feature starts and resumes when it stops.
 */
using TelmeRia.Slot.Slot.Slot332.Wild.RisingWild;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot332.Sounds
{
    internal class Slot332FsSoundsComponent : AlternativeAutoSpinsSoundComponent,
        IListener<Slot332RisingWildFeatureEvents.Start>,
        IListener<Slot332RisingWildFeatureEvents.Stop>
    {
        public Slot332FsSoundsComponent(SlotStateListenerComponent stateListener,
            string freeSpinSoundName,
            string autoSpinSoundName) : base(stateListener, freeSpinSoundName, autoSpinSoundName)
        {
        }

        public void Handle(Slot332RisingWildFeatureEvents.Start message)
            => StopFreeSpinsBgSound();

        public void Handle(Slot332RisingWildFeatureEvents.Stop message)
            => StartFreeSpinsSound();
    }
}
