using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;

namespace TelmeRia.Slot.Slot.Slot287.Config
{
    /// <summary>
    /// The custom config of slot 287 (and 382): its common settings, icons, respins and progress panel, each read from
    /// its key of the machine's config (keys: common, icons, respins, progress).
    /// </summary>
    public class Slot287Config : ICustomGameConfig
    {
        public Slot287CommonConfig Common { get; private set; } = new Slot287CommonConfig();
        public Slot287IconsConfig Icons { get; private set; } = new Slot287IconsConfig();
        public Slot287RespinsConfig Respins { get; private set; } = new Slot287RespinsConfig();
        public Slot287ProgressConfig Progress { get; private set; } = new Slot287ProgressConfig();

        public void Load(JObject json)
        {
            Common = json.ReadObject("common", () => new Slot287CommonConfig());
            Icons = json.ReadObject("icons", () => new Slot287IconsConfig());
            Respins = json.ReadObject("respins", () => new Slot287RespinsConfig());
            Progress = json.ReadObject("progress", () => new Slot287ProgressConfig());
        }
    }
}
