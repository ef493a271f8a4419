/*
 * Builds the game's custom configuration from a JSON object by reading six named sections, each
 * into its own typed settings object. Every property stays null until Load runs, so Load must come
 * before any reader uses them. Each ReadObject call gets the section's JSON key, which is the
 * camelCase form of the property name, together with a factory that builds a default instance.
 * That default's property initializers hold the built-in values seen in the section classes below.
 */
using TelmeRia.Slot.Slot.Slot311.Config.FakeReels;
using TelmeRia.Slot.Slot.Slot311.Config.LandingIcons;
using TelmeRia.Slot.Slot.Slot311.Config.MiniGame;
using TelmeRia.Slot.Slot.Slot311.Config.Puzzle;
using TelmeRia.Slot.Slot.Slot311.Config.ScatterIcons;
using TelmeRia.Slot.Slot.Slot311.Config.StackedIcons;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot311.Config
{
    public class Slot311Config : ICustomGameConfig
    {
        public Slot311StackedIconsConfig StackedIcons { get; set; }
        public Slot311ScatterIconsConfig ScatterIcons { get; set; }
        public Slot311LandingIconsConfig LandingIcons { get; set; }
        public Slot311FakeReelsConfig FakeReels { get; set; }
        public Slot311PuzzleConfig Puzzle { get; set; }
        public Slot311MiniGameConfig MiniGame { get; set; }
        
        public void Load(JObject json)
        {
            StackedIcons = JsonUtils.ReadObject(json, "stackedIcons", () => new Slot311StackedIconsConfig());
            ScatterIcons = JsonUtils.ReadObject(json, "scatterIcons", () => new Slot311ScatterIconsConfig());
            LandingIcons = JsonUtils.ReadObject(json, "landingIcons", () => new Slot311LandingIconsConfig());
            FakeReels = JsonUtils.ReadObject(json, "fakeReels", () => new Slot311FakeReelsConfig());
            Puzzle = JsonUtils.ReadObject(json, "puzzle", () => new Slot311PuzzleConfig());
            MiniGame = JsonUtils.ReadObject(json, "miniGame", () => new Slot311MiniGameConfig());
        }
    }
}
