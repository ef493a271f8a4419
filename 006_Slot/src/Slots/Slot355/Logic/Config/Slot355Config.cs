/*
 * Holds the slot's configuration defaults: reel and engine parameters, chest progressive mappings
 * and timings, sticky-icon state names, icons and anticipation. Only the parameter section can be
 * replaced from JSON; every other section keeps the values set in code.
 */
using System;
using System.Linq;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.SlotCommon.Slot237;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot355.Configs
{
    public class Slot355MainConfig : ICustomGameConfig
    {
        public Slot355IconsConfig Icons { get; private set; } = new Slot355IconsConfig();
        public ISlot355ParamsConfig ParamsConfig { get; private set; } = new Slot355ParamsConfig();
        public Slot355AnticipationConfig Anticipation { get; private set; } = new Slot355AnticipationConfig();
        public Slot355StickyIconsConfig StickyConfig { get; private set; } = new Slot355StickyIconsConfig();
        public Slot355ProgressiveConfig ProgressiveConfig { get; private set; } = new Slot355ProgressiveConfig();

        public void Load(JObject json)
        {
            // Reads the SlotConfig object and falls back to a fresh default params config. Icons,
            // Anticipation, StickyConfig and ProgressiveConfig are not read from the JSON.
            ParamsConfig = json.ReadObject("SlotConfig", () => new Slot355ParamsConfig());
        }
    }

    public class Slot355ParamsConfig : ISlot355ParamsConfig
    {
        public int LineCount { get; set; } = 5;
        public int ReelCount { get; set; } = 5;
        
        /// <summary>
        /// Range(0, 25) yields indexes 0 through 24 for the regular engines, so the animation
        /// engine at index 25 sits just past them. Changing RegularEngineCount does not resize that
        /// array.
        /// </summary>
        public int AnimEngineIndex { get; set; } = 25;
        public int RegularEngineCount { get; set; } = 25;
        public int[] RegularEnginesIndexes { get; set; } = Enumerable.Range(0, 25).ToArray();
    }
    
    public class Slot355ProgressiveConfig : ISlot237ChestConfig
    {
        /// <summary>
        /// The {0} placeholder is filled by composite formatting, so a value of 0 gives
        /// target_holder_0.
        /// </summary>
        public string ChestHolderFormat = "target_holder_{0}";

        /// <summary>
        /// Keys 0 and 1 match ChestProgressiveIds. The lists hold icon ids from the icons config:
        /// BlueIcon 1 and BlueIconWithoutLanding 18 under key 0, and YellowIcon 16 and
        /// YellowIconWithoutLanding 19 under key 1.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>>
            IconsToChestMapping =
                new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>>
                {
                    { 0, new System.Collections.Generic.List<int> { 1, 18 } },
                    { 1, new System.Collections.Generic.List<int> { 16, 17, 19 } }
                };

        public System.Collections.Generic.IList<int> ChestProgressiveIds { get; set; } =
            new System.Collections.Generic.List<int> { 0, 1 };
        
        public System.Collections.Generic.IList<int> ChestWildIds { get; set; } =
            new System.Collections.Generic.List<int> { 1, 16 };
        
        public System.Collections.Generic.IList<int> ChestWildSubstituteIds { get; set; } =
            new System.Collections.Generic.List<int> { 1, 16 };
        
        public int DelayBeforeFly { get; set; } = 205;
        public int DelayBeforeExplosion { get; set; } = 200;
        public int DelayAfterExplosion { get; set; } = 500;
        public int DelayBeforeSubstitute { get; set; } = 200;
        public int FlyDuration { get; set; } = 300;
        
        public string IconAnimationName { get; set; } = "anticipation";
        public string SoundHolderName { get; set; } = "wild_sound";
    }

    public class Slot355StickyIconsConfig
    {
        /// <summary>
        /// BlueCoilState and WildState hold the same string, wild.
        /// </summary>
        public string BlueCoilState { get; } = "wild";
        public string YellowCoilState { get; } = "wild_S";
        
        public string StickyHolder { get; } = "sticky_holder";
        
        public string TransitionState { get; } = "anim";
        public string StaticState { get; } = "static";
        public string WildState { get; } = "wild";
    }
}
