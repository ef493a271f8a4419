using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot384.Icons;

namespace TelmeRia.Slot.Slot.Slot273.Icons
{
    /// <summary>
    /// Puts the given icons on the stopped reels of one engine of the multi engine slot: the machines register it
    /// under this name; Slot384IconSwitcher is the same switcher under its later name.
    /// </summary>
    public class Slot273IconsSwitcher : Slot384IconSwitcher
    {
        public Slot273IconsSwitcher(IMultiReelEngine multiReelEngine) : base(multiReelEngine)
        {
        }
    }
}
