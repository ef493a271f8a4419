/*
 * Fixes the base component's two sound names to "sound" and "stop_sound" and passes the caller's
 * free-spin sound names on through TypeExtensions.ConvertToArray.
 */
using Slots.Common.Utils;

namespace TelmeRia.Slot.SlotCommon
{
    internal class AlternativeFreeSpinsBgSoundComponent : AlternativeCustomFreeSpinsBgSoundComponent
    {
        public AlternativeFreeSpinsBgSoundComponent(SlotStateListenerComponent stateListener, params string[] freeSpinSoundNames) : base(stateListener, "sound", "stop_sound", TypeExtensions.ConvertToArray<string>(freeSpinSoundNames))
        {
        }
    }
}
