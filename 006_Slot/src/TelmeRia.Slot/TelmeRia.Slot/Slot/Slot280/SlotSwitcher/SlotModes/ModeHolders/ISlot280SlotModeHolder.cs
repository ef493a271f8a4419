/*
 * Tracks the current game mode, exposes the server mode number, and maps a spin response to a
 * Slot280GameMode.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders
{
    internal interface ISlot280SlotModeHolder
    {
        Slot280GameMode CurrentMode { get; set; }
        int CurrentServerMode { get; }
        Slot280GameMode GetModeFromServerResponse(SpinResponse response);
    }
}
