/*
 * Holds the three config sections for this slot, each starting as a default instance so it is
 * usable before Load runs.
 */
using TelmeRia.Shared.Slot.Config;
using Newtonsoft.Json.Linq;
using TelmeRia.Slot.Slot.Slot270.Configs;
using NRE = TelmeRia.Shared.Slot.Config.NRE;

namespace TelmeRia.Slot.Slot.Slot275.Config
{
  public class Slot275Config : ICustomGameConfig
  {
    public Slot275IconsConfig IconsConfig { get; private set; } = new Slot275IconsConfig();
    public Slot275WinLinesConfig WinLinesConfig { get; private set; } = new Slot275WinLinesConfig();
    public IWatermarkIconsConfig WatermarkIconsConfig { get; private set; } = new Slot275WatermarkConfig();
    
    public void Load(JObject json)
    {
      IconsConfig = NRE.JsonUtils.ReadObject(json, "IconsConfig", () => new Slot275IconsConfig());
      WinLinesConfig = NRE.JsonUtils.ReadObject(json, "WinLinesConfig", () => new Slot275WinLinesConfig());
      // The JSON key is WatermarkConfig, not the property name; each read passes a factory that
      // builds a default section.
      WatermarkIconsConfig = NRE.JsonUtils.ReadObject(json, "WatermarkConfig", () => new Slot275WatermarkConfig());
    }
  }
}
