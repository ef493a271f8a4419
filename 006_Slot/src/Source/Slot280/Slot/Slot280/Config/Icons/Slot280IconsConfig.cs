/*
 * Groups the icon settings of the four base-game slots. Each get-only property is created once,
 * filled with that slot's defaults and exposed through the slot's interface.
 */
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot1;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot2;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot3;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot4;

namespace TelmeRia.Slot.Slot.Slot280.Config.Icons
{
    public class Slot280IconsConfig
    {
        public ISlot280Slot1IconsConfig Slot1 { get; } = new Slot280Slot1IconsConfig();
        public ISlot280Slot2IconsConfig Slot2 { get; } = new Slot280Slot2IconsConfig();
        public ISlot280Slot3IconsConfig Slot3 { get; } = new Slot280Slot3IconsConfig();
        public ISlot280Slot4IconsConfig Slot4 { get; } = new Slot280Slot4IconsConfig();
    }
}
