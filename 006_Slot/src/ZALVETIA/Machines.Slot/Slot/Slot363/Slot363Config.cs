/*
 * Slot363 settings layered over the Slot286 config: five section overrides plus icon replacement
 * rules and rainbow bonus and jackpot values.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot286.CashIcons;
using TelmeRia.Slot.Slot.Slot286.Configs;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot286.JackpotProgression;
using TelmeRia.Slot.Slot.Slot286.Progressive;
using TelmeRia.Slot.Slot.Slot286.Switcher;
using TelmeRia.Slot.Slot.Slot363.Icons;
using TelmeRia.Slot.Slot.Slot363.Progression;
using TelmeRia.Slot.Slot.Slot363.Switcher;

namespace TelmeRia.Slot.Slot.Slot363
{
    public class Slot363Config : Slot286Config
    {
        /// <summary>
        /// Expression-bodied, so each read builds a new section object; changes made to a returned
        /// instance are not kept.
        /// </summary>
        public override Slot286SwitcherConfig Switcher => new Slot363SwitcherConfig();
        public override Slot286ProgressiveConfig Chest => new Slot363ProgressiveConfig();
        public override Slot286JackpotProgressionConfig JackpotProgression => new Slot363JackpotProgressionConfig();
        public override Slot286CashIconsConfig CashIcons => new Slot363CashIconsConfig();
        public override Slot286ExtraConfig Extra => new Slot363ExtraConfig();

        /// <summary>
        /// Key 14 lists ten icon ids (3 to 12) and key 99 lists four; the dictionary is built once
        /// per config instance.
        /// </summary>
        public IReadOnlyDictionary<int, IList<int>> IconReplaceRules { get; } = new Dictionary<int, IList<int>>
        {
            {  14 , new List<int>{3,4,5,6,7,8,9,10,11,12} },
            {  99 , new List<int>{15,16,17,47} },
        };

        /// <summary>
        /// Holds the same value, 8, as the FreeSpin3X3 mode in Slot363ConditionRegistrar.
        /// </summary>
        public int RainbowBonusModeId = 8;
        public int RainbowBonusSpinSpeed = 500;
        public List<int> RainbowJackpotIds = new List<int> { 49, 50, 51, 52, 53, 54, 55, 56, 57, 58 };
        /// <summary>
        /// Maps the ten ids in RainbowJackpotIds onto 0–4 twice over: 49 and 54 both give 0, and 56
        /// gives 2.
        /// </summary>
        public Dictionary<int, int> RainbowJackpotMapping = new Dictionary<int, int>
        {
            { 49, 0 },
            { 50, 1 },
            { 51, 2 },
            { 52, 3 },
            { 53, 4 },
            { 54, 0 },
            { 55, 1 },
            { 56, 2 },
            { 57, 3 },
            { 58, 4 },
        };

        public KeyValuePair<int, int> JackpotIconLocation { get; } = new KeyValuePair<int, int>(2, 1);
    }
}
