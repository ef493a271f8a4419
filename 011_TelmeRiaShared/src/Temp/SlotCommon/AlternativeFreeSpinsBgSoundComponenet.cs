using Slots.Common.Utils;

namespace TelmeRia.Slot.SlotCommon
{
    internal class AlternativeFreeSpinsBgSoundComponent : AlternativeCustomFreeSpinsBgSoundComponent
    {
        public AlternativeFreeSpinsBgSoundComponent(SlotStateListenerComponent stateListener, params string[] freeSpinSoundNames) : base(stateListener, "sound", "stop_sound", freeSpinSoundNames.ConvertToArray<string>())
        {
        }
    }
}
