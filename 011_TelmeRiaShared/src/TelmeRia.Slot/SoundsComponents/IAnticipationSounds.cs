/*
 * Returns the anticipation sound player nodes as an array.
 */
namespace TelmeRia.Slot.SoundsComponents;

using Monosyne.Scene.V3;

internal interface IAnticipationSounds
{
    SoundPlayerNode[] GetSounds();
}
