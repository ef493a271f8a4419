using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot184
{
    /// <summary>Slot 184's icon enumerator: the reels of its game config (as the common one).</summary>
    internal class Slot184GameConfigIconEnumeratorComponent : GameConfigIconEnumeratorComponent
    {
    }

    /// <summary>Slot 184's footer event sender (the common one).</summary>
    internal class Slot184FooterEventSenderComponent : FooterEventSenderComponent
    {
    }

    /// <summary>Slot 184's free spins background sound: the one sound its module names (its "sound"/"stop_sound" states).</summary>
    internal class Slot184SoundComponent : AlternativeFreeSpinsBgSoundComponent
    {
        public Slot184SoundComponent(SlotStateListenerComponent stateListener, string freeSpinSoundName) : base(stateListener, freeSpinSoundName)
        {
        }
    }
}
