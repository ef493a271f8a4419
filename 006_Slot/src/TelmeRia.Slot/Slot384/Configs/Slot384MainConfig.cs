/*
 * Groups the game's configuration objects and fixed lookup tables in one class behind
 * ICustomGameConfig. Each property starts with a default instance, and Load later replaces some of
 * them with objects read from named sections of a JSON document. The bowl colour tables, the mode
 * table and the reel position map come only from their initializers. Code that read a property
 * before Load keeps the earlier default object, so configuration should be loaded before
 * dependents read it.
 */
namespace TelmeRia.Slot.Slot.Slot384.Configs
{
    using System.Collections.Generic;
    using TelmeRia.Shared.Slot.Config;
    using TelmeRia.Shared.Slot.Config.NRE;
    using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
    using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;
    using Newtonsoft.Json.Linq;

    public class Slot384MainConfig : ICustomGameConfig
    {
        public Slot384IconsConfig Icons { get; private set; } = new Slot384IconsConfig();

        public Slot384ParamsConfig ParamsConfig { get; private set; } = new Slot384ParamsConfig();

        public Slot384AnticipationConfig AnticipationConfig { get; private set; } = new Slot384AnticipationConfig();

        public Slot384SwitcherConfig SwitcherConfig { get; private set; } = new Slot384SwitcherConfig();

        public Slot384BackgroundConfig BackgroundConfig { get; private set; } = new Slot384BackgroundConfig();
        
        /// <summary>
        /// Unlike the properties above, this one and the next two have public setters, so other
        /// code may replace them; Load never does.
        /// </summary>
        public Slot384ProgressionGameConstants ProgressionGameConstants { get; set; } = new Slot384ProgressionGameConstants();

        public Slot384HamsterEmotionsConfig HamsterEmotionsConfig { get; set; } = new Slot384HamsterEmotionsConfig();

        public Slot384PickBonusConfig PickBonusConfig { get; set; } = new Slot384PickBonusConfig();

        /// <summary>
        /// Gives each single bowl colour an index from 0 to 2; combined colours such as GreenBlue
        /// have no entry, so indexing by them throws KeyNotFoundException.
        /// </summary>
        public Dictionary<Slot384BowlColor, int> BowlsColorConfig { get; } = new Dictionary<Slot384BowlColor, int>()
        {
            { Slot384BowlColor.Green, 0 },
            { Slot384BowlColor.Red, 1 },
            { Slot384BowlColor.Blue, 2 }
        };

        public string HamsterManiaIntroAnimationTag => "HamsterManiaIntroAnimationTag";

        /// <summary>
        /// Outer key 1 to 3 and inner key 0 to 2 resolve to a flat index equal to inner * 3 +
        /// (outer - 1); for example outer 2, inner 1 gives 4, so each outer key picks one column of
        /// a three-by-three grid numbered row by row.
        /// </summary>
        public Dictionary<int, Dictionary<int, int>> ReelPositionMapping { get; set; } =
            new Dictionary<int, Dictionary<int, int>>
            {
                {
                    1,
                    new Dictionary<int, int>
                    {
                        { 0, 0 },
                        { 1, 3 },
                        { 2, 6 }
                    }
                },
               
                {
                    2,
                    new Dictionary<int, int>
                    {
                        { 0, 1 },
                        { 1, 4 },
                        { 2, 7 }
                    }
                },
               
                {
                    3,
                    new Dictionary<int, int>
                    {
                        { 0, 2 },
                        { 1, 5 },
                        { 2, 8 }
                    }
                }
            };

        /// <summary>
        /// Mode ids 1 to 3 name one bowl colour, 4 to 6 name two and 7 names all three; an id
        /// outside 1 to 7 has no entry.
        /// </summary>
        public Dictionary<int, List<Slot384BowlColor>> ProgressionDataModeId { get; } = new Dictionary<int, List<Slot384BowlColor>>()
        {
            { 1, new List<Slot384BowlColor>() { Slot384BowlColor.Blue } },
            { 2, new List<Slot384BowlColor>() { Slot384BowlColor.Green } },
            { 3, new List<Slot384BowlColor>() { Slot384BowlColor.Red } },
            { 4, new List<Slot384BowlColor>() { Slot384BowlColor.Green, Slot384BowlColor.Blue } },
            { 5, new List<Slot384BowlColor>() { Slot384BowlColor.Blue, Slot384BowlColor.Red } },
            { 6, new List<Slot384BowlColor>() { Slot384BowlColor.Green, Slot384BowlColor.Red } },
            { 7, new List<Slot384BowlColor>() { Slot384BowlColor.Green, Slot384BowlColor.Red, Slot384BowlColor.Blue } },
        };

        /// <summary>
        /// Only Icons, ParamsConfig, AnticipationConfig and SwitcherConfig are reassigned, each
        /// from its own JSON key with a factory that builds a new default object; every other
        /// property keeps its initializer value.
        /// </summary>
        public void Load(JObject json)
        {
            Icons = JsonUtils.ReadObject(json, "icons", () => new Slot384IconsConfig());
            ParamsConfig = JsonUtils.ReadObject(json, "params", () => new Slot384ParamsConfig());
            AnticipationConfig = JsonUtils.ReadObject(json, "anticipation", () => new Slot384AnticipationConfig());
            SwitcherConfig = JsonUtils.ReadObject(json, "switcher", () => new Slot384SwitcherConfig());
        }
    }
}
