/*
 * Gathers every configuration section of the game. Each section starts as a default instance, so
 * the config is usable before Load runs. Load replaces most sections with objects read from the
 * JSON property named after them. It passes JsonUtils.ReadObject a factory for a fresh default
 * instance.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot269.Config;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot313.Config;
using TelmeRia.Slot.SlotCommon.Slot237;

namespace TelmeRia.Slot.Slot.Slot326.Config
{
    public class Slot326Config : ICustomGameConfig
    {
        public ISlot326BaseConfig BaseConfig { get; private set; } = new Slot326BaseConfig();
        public ISlotSwitcherModesEngineConfig SwitcherConfig { get; private set; } = new Slot326SwitcherConfig();
        public ILandingIconsConfig LandingConfig { get; private set; } = new Slot326LandingConfig();
        public Slot326ProgressiveConfig Chest { get; private set; } = new Slot326ProgressiveConfig();
        public Slot326ChipsConfig ChipsConfig { get; set; } = new Slot326ChipsConfig();
        public Slot269EngineConfig EngineConfig { get; private set; } = new Slot269EngineConfig();
        public Slot313SlotConfig Slot { get; private set; } = new Slot313SlotConfig();
        public Slot326ReSpinsConfig ReSpins { get; set; } = new Slot326ReSpinsConfig();

        public void Load(Newtonsoft.Json.Linq.JObject json)
        {
            // Each section is assigned a new object, so anything that kept a reference to an
            // earlier section instance still holds the old values after Load.
            Slot = JsonUtils.ReadObject(json, nameof(Slot), () => new Slot313SlotConfig());
            Chest = JsonUtils.ReadObject(json, nameof(Chest), () => new Slot326ProgressiveConfig());
            ChipsConfig = JsonUtils.ReadObject(json, nameof(ChipsConfig), () => new Slot326ChipsConfig());
            SwitcherConfig = JsonUtils.ReadObject(json, nameof(SwitcherConfig), () => new Slot326SwitcherConfig());
            EngineConfig = JsonUtils.ReadObject(json, nameof(EngineConfig), () => new Slot269EngineConfig());
            LandingConfig = JsonUtils.ReadObject(json, nameof(LandingConfig), () => new Slot326LandingConfig());
            ReSpins = JsonUtils.ReadObject(json, nameof(ReSpins), () => new Slot326ReSpinsConfig());
            // BaseConfig itself is never replaced; only its fake reels are read. nameof yields
            // just "ReSpinsFakeReels", so they come from a top-level JSON property, not from a
            // nested BaseConfig object.
            BaseConfig.ReSpinsFakeReels = JsonUtils.ReadObject(json, nameof(BaseConfig.ReSpinsFakeReels), () => new Dictionary<string, List<List<int>>>());

            // This mapping is fixed in code, not read from JSON, and is rebuilt on each Load. Keys
            // 11 to 15 map in order to 0 to 4; for example, 13 gives 2.
            BaseConfig.ArtServerJpPanelMapping = new Dictionary<int, int>
            {
                {11, 0},
                {12, 1},
                {13, 2},
                {14, 3},
                {15, 4},
            };
        }
    }
}
