using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot270.Configs;
using TelmeRia.Slot.Slot.Slot292;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot270
{
    /// <summary>
    /// The custom config of 270: its watermarks, its free spins fake reels and its free spins mode ids. The watermark
    /// part is read as 292's (its copy of 270) WatermarkIconsConfig.
    /// </summary>
    public class Slot270Config : ICustomGameConfig
    {
        public IWatermarkIconsConfig WatermarkIconsConfig { get; private set; } = new Slot292WatermarkIconsConfig();
        public Slot270FakeReelsConfig FakeReelsConfig { get; private set; } = new Slot270FakeReelsConfig();
        public Slot270FreeSpinsModeIdConfig FreeSpinsModeIdConfig { get; private set; } = new Slot270FreeSpinsModeIdConfig();

        public void Load(JObject json)
        {
            WatermarkIconsConfig = json.ReadObject("WatermarkIconsConfig", () => new Slot292WatermarkIconsConfig());
            FakeReelsConfig = json.ReadObject("FakeReelsConfig", () => new Slot270FakeReelsConfig());
            FreeSpinsModeIdConfig = json.ReadObject("FreeSpinsModeIdConfig", () => new Slot270FreeSpinsModeIdConfig());
        }
    }
}
