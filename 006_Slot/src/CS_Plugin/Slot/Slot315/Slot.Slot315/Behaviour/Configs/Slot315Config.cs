/*
 * Holds the Slot315 game config in three sections: icons, engine ids and extended-reel layout,
 * each starting from its own defaults. Load replaces each section with the object
 * JsonUtils.ReadObject reads from the matching JSON key, given a factory that supplies a fresh
 * default object.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot315.Config;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot315.Config
{
    internal class Slot315Config : ICustomGameConfig
    {
        public Slot315IconsConfig Icons { get; private set; } = new Slot315IconsConfig();
        public Slot315EnginesConfig Engines { get; private set; } = new Slot315EnginesConfig();
        public Slot315ExtendedReelConfig ExtendedReel { get; private set; } = new Slot315ExtendedReelConfig();

        public void Load(JObject json)
        {
            Icons = JsonUtils.ReadObject(
                json, "Icons", () => new Slot315IconsConfig());
            Engines = JsonUtils.ReadObject(
                json, "Engines", () => new Slot315EnginesConfig());
            ExtendedReel = JsonUtils.ReadObject(
                json, "ExtendedReel", () => new Slot315ExtendedReelConfig());
        }
    }

    /// <summary>
    /// These are engine indices. AnimEngineId is the engine switched off at start,
    /// ExtendedReelEngineId gets the battle engine, and that engine's lines use the
    /// ExtendedLinesEngineId frame number.
    /// </summary>
    public class Slot315EnginesConfig
    {
        public int AnimEngineId { get; set; } = 3;
        public int ExtendedReelEngineId { get; set; } = 1;
        public int ExtendedLinesEngineId { get; set; } = 4;
    }

    public class Slot315ExtendedReelConfig
    {
        public int SmallReelId { get; set; } = 2;
        public int SmallIconOffset { get; set; } = 15;
        public int RightIconOffset { get; set; } = 27;
        public System.Collections.Generic.IList<int> RightReelsIds { get; set; } = new System.Collections.Generic.List<int>();
        public int ExtendedReelSize { get; set; } = 6;
    }
}
