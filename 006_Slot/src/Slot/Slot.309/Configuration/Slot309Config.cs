/*
 * Holds the settings for slot 309, covering anticipation, progress, icon substitution, symbol
 * switching, cash icons, reel setting, mode ids, super free spins, digit animation and the scatter
 * game. Every property starts with a default instance, so the config is usable before Load runs.
 * Load replaces eleven of these sections from JSON keys. The two anticipation-calculator ranges
 * are get-only, fixed in code and never touched by Load. Other components take sections from here,
 * for example the mode-id config used by the condition registrar.
 */
using System;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Slot.Slot.Slot261.ScatterGame;
using TelmeRia.Slot.Slot.Slot283;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.Slot.Slot286.Switcher;
using TelmeRia.Slot.Slot.Slot309.Anticipation;
using TelmeRia.Slot.Slot.Slot309.CashIcons;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot309.FreeSpins;
using TelmeRia.Slot.Slot.Slot309.Progress;
using TelmeRia.Slot.Slot.Slot309.ReelsSetter;
using TelmeRia.Slot.SlotCommon;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot309
{
    /// <summary>
    /// Конфигурации 309 слота
    /// </summary>
    public class Slot309Config : ICustomGameConfig
    {
        /// <summary>
        /// Конфигурация анимаций
        /// </summary>
        public AnticipationConfig AnticipationConfiguration { get; private set; } = new AnticipationConfig();

        /// <summary>
        /// Separate from AnticipationCalculatorConfig below; this one is loaded from JSON under
        /// "anticipatorCalculatorConfiguration".
        /// </summary>
        public AnticipatorCalculatorConfig AnticipatorCalculatorConfiguration { get; private set; } = new AnticipatorCalculatorConfig();

        /// <summary>
        /// Конфигурация накоплений
        /// </summary>
        public Slot309ProgressConfig ProgressConfig { get; private set; } = new Slot309ProgressConfig();

        /// <summary>
        /// Конфигурация замен иконок
        /// </summary>
        public Slot283SubstituteConfig SubstituteConfig { get; private set; } = new Slot283SubstituteConfig();

        /// <summary>
        /// Конфигурация переключения символов
        /// </summary>
        public Slot286SwitcherConfig SwitcherConfig { get; private set; } = new Slot286SwitcherConfig();

        /// <summary>
        /// Конфигурация иконок с деньгами
        /// </summary>
        public Slot309CashIconsConfig CashIconsConfig { get; set; } = new Slot309CashIconsConfig();

        /// <summary>
        /// Конфигурация случайного установщика барабанов
        /// </summary>
        public Slot309RandomReelsSetterConfig ReelsSetterConfig { get; set; } = new Slot309RandomReelsSetterConfig();

        /// <summary>
        /// Supplies SuperFreeSpinsModeId, which the condition registrar compares against each
        /// response's free-spin mode id.
        /// </summary>
        public Slot309ModeIdConfig ModeIdConfig { get; set; } = new Slot309ModeIdConfig();

        /// <summary>
        /// Конфигурация сюперфриспинов
        /// </summary>
        public Slot309SuperFreeSpinsConfig SuperFreeSpinsConfig { get; set; } = new Slot309SuperFreeSpinsConfig();

        /// <summary>
        /// Конфигурация счетчика
        /// </summary>
        public DigitAnimationConfig DigitAnimationConfig { get; set; } = new DigitAnimationConfig();

        /// <summary>
        /// Конфигурация скаттер-игры
        /// </summary>
        public Slot261ScatterGameConfig ScatterGameConfig { get; set; } = new Slot261ScatterGameConfig();


        /// <summary>
        /// Fixed range covering 2 to 5 icons on reels 0 to 4. Load has no key for it.
        /// </summary>
        public AnticipationCalculatorConfig AnticipationCalculatorConfig { get; } =
            new AnticipationCalculatorConfig
            {
                IconCountLimit = new Range { Min = 2, Max = 5 },
                ReelIndexLimit = new Range { Min = 0, Max = 4 },
            };

        /// <summary>
        /// Narrower fixed range covering 2 to 3 icons on reels 0 to 2. Like the one above, it
        /// cannot be changed from JSON.
        /// </summary>
        public AnticipationCalculatorConfig Slot309AnticipationCalculatorConfig { get; } =
            new AnticipationCalculatorConfig
            {
                IconCountLimit = new Range { Min = 2, Max = 3 },
                ReelIndexLimit = new Range { Min = 0, Max = 2 },
            };

        /// <summary>
        /// Each call replaces the previous instance of every loaded section, so objects fetched
        /// before Load keep their old values.
        /// </summary>
        public void Load(JObject json)
        {
            // Each ReadObject call gets the JSON key and a factory that builds a fresh default
            // instance of the same type.
            ProgressConfig = json.ReadObject("progressConfig", () => new Slot309ProgressConfig());
            AnticipationConfiguration = json.ReadObject("anticipationConfiguration", () => new AnticipationConfig());
            AnticipatorCalculatorConfiguration = json.ReadObject("anticipatorCalculatorConfiguration", () => new AnticipatorCalculatorConfig());
            SubstituteConfig = json.ReadObject("substituteConfig", () => new Slot283SubstituteConfig());
            SwitcherConfig = json.ReadObject("switcherConfig", () => new Slot286SwitcherConfig());
            CashIconsConfig = json.ReadObject("cashIconsConfig", () => new Slot309CashIconsConfig());
            ReelsSetterConfig = json.ReadObject("reelsSetterConfig", () => new Slot309RandomReelsSetterConfig());
            ModeIdConfig = json.ReadObject("modeIdConfig", () => new Slot309ModeIdConfig());
            SuperFreeSpinsConfig = json.ReadObject("superFreeSpinsConfig", () => new Slot309SuperFreeSpinsConfig());
            DigitAnimationConfig = json.ReadObject("digitAnimationConfig", () => new DigitAnimationConfig());
            ScatterGameConfig = json.ReadObject("scatterGameConfig", () => new Slot261ScatterGameConfig());
        }
    }
}
