/*
 * Root config for slot 379 that groups six section objects: icons, params, anticipation,
 * free-spins recovery, jackpots and album. Each property starts with a default instance. Load
 * overwrites all six from named sections of the JSON object through ReadObject, passing a factory
 * for the matching type.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot379.Features.Album.Configuration;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot379.Configs
{
    public class Slot379MainConfig : ICustomGameConfig
    {
        public Slot379IconsConfig Icons { get; private set; } = new Slot379IconsConfig();
        public ISlot355ParamsConfig ParamsConfig { get; private set; } = new Slot379ParamsConfig();
        public Slot379AnticipationConfig AnticipationConfig { get; private set; } = new();
        public Slot379FreeSpinsRecoverConfig FreeSpinsRecoverConfig { get; set; } = new();
        public Slot379JackpotsConfig JackpotsConfig { get; private set; } = new();
        public Slot379AlbumConfiguration AlbumConfig { get; private set; } = new();
        
        /// <summary>
        /// Every property is reassigned here, so the initializer defaults remain only if Load is
        /// never called. Only FreeSpinsRecoverConfig can also be set from outside the class.
        /// </summary>
        public void Load(JObject json)
        {
            Icons = json.ReadObject("icons", () => new Slot379IconsConfig());
            ParamsConfig = json.ReadObject("params", () => new Slot379ParamsConfig());
            FreeSpinsRecoverConfig = json.ReadObject("freeSpinsConfig", () => new Slot379FreeSpinsRecoverConfig());
            AnticipationConfig = json.ReadObject("anticipation", () => new Slot379AnticipationConfig());
            JackpotsConfig = json.ReadObject("jackpotsConfig", () => new Slot379JackpotsConfig());
            AlbumConfig = json.ReadObject("albumConfig", () => new Slot379AlbumConfiguration());
        }        
    }
}
