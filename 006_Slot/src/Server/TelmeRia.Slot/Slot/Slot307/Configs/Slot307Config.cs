/*
 * Top-level custom game config for Slot307. Each section property starts out as a default
 * instance. Load then reassigns all six sections from their JSON keys through
 * JsonUtils.ReadObject, passing a factory that builds a default instance for each.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot286.Jackpot;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot307.Configs
{
    internal class Slot307Config : ICustomGameConfig
    {
        public Slot307CashIconsConfig CashIcons { get; set; } = new Slot307CashIconsConfig();

        public Slot286JackpotConfig Jackpot { get; set; } = new Slot286JackpotConfig();

        public Slot307ProgressConfig Progress { get; set; } = new Slot307ProgressConfig();

        public Slot307MiniGameConfig MiniGame { get; set; } = new Slot307MiniGameConfig();
        public Slot307SuperFreeSpinsConfig SuperFreeSpins { get; set; } = new Slot307SuperFreeSpinsConfig();
        public Slot307AverageBetConfig AverageBetConfig { get; set; } = new Slot307AverageBetConfig();

        /// <summary>
        /// Key names follow the property names in camel case, except AverageBetConfig, which is
        /// read from "averageBet". Whatever ReadObject returns replaces the initializer's instance.
        /// </summary>
        public void Load(JObject json)
        {
            MiniGame = JsonUtils.ReadObject(json, "miniGame", () => new Slot307MiniGameConfig());
            Progress = JsonUtils.ReadObject(json, "progress", () => new Slot307ProgressConfig());
            CashIcons = JsonUtils.ReadObject(json, "cashIcons", () => new Slot307CashIconsConfig());
            SuperFreeSpins = JsonUtils.ReadObject(json, "superFreeSpins", () => new Slot307SuperFreeSpinsConfig());
            // The jackpot default is the only one filled in by hand. Jackpot indexes 0 to 4 map to
            // progressive ids 0 to 4 and, in the same order, to the names Mini, Minor, Major,
            // Grand and Super.
            Jackpot = JsonUtils.ReadObject(json, "jackpot", () => new Slot286JackpotConfig()
            {
                JackpotProgressiveIds = new Dictionary<Int32, Int32>
                {
                    {0, 0},
                    {1, 1},
                    {2, 2},
                    {3, 3},
                    {4, 4},
                },
                JackpotIndexNames = new Dictionary<Int32, NamedJackpot>
                {
                    {0, NamedJackpot.Mini},
                    {1, NamedJackpot.Minor},
                    {2, NamedJackpot.Major},
                    {3, NamedJackpot.Grand},
                    {4, NamedJackpot.Super},
                }
            });
            AverageBetConfig = JsonUtils.ReadObject(json, "averageBet", () => new Slot307AverageBetConfig());
        }
    }
}
