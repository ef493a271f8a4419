using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot305.Config;

namespace TelmeRia.Slot.Slot.Slot336.Configs;

/// <summary>
/// Slot336's custom config (the machine's slot/custom_config.json): the slot, the slot modes switcher, the cash
/// icons and the jackpots; what the file does not name keeps its default.
/// </summary>
public class Slot336Config : ISlot336Config, ICustomGameConfig
{
    public ISlot336SlotConfig SlotConfig { get; set; } = new Slot336SlotConfig();
    public Slot336SwitcherConfig SlotSwitcher { get; set; } = new Slot336SwitcherConfig();
    public ISlot336CashIconsConfig CashIconsConfig { get; set; } = new Slot336CashIconsConfig();
    public Slot305JackpotConfig Jackpot { get; set; } = new Slot305JackpotConfig();

    public void Load(JObject json)
    {
        SlotConfig = json.ReadObject("slotConfig", () => new Slot336SlotConfig());
        SlotSwitcher = json.ReadObject("slotSwitcher", () => new Slot336SwitcherConfig());
        CashIconsConfig = json.ReadObject("cashIconsConfig", () => new Slot336CashIconsConfig());
        Jackpot = json.ReadObject("jackpot", () => new Slot305JackpotConfig());
    }
}
