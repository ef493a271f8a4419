/*
 * Root slot 336 configuration that groups the slot, switcher and cash icon settings with a jackpot
 * config type from slot 305.
 */
using TelmeRia.Slot.Slot.Slot305.Config;

namespace TelmeRia.Slot.Slot.Slot336.Configs;

public interface ISlot336Config
{
    ISlot336SlotConfig SlotConfig { get; set; }
    Slot336SwitcherConfig SlotSwitcher { get; set; }
    ISlot336CashIconsConfig CashIconsConfig { get; set; }
    Slot305JackpotConfig Jackpot { get; set; }
}
