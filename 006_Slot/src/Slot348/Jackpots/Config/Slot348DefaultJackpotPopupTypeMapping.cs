/*
 * Holds the jackpot configuration for this slot. It maps jackpot ids 30–33 to popup type names,
 * named jackpots to those ids, and jackpot icon ids 50–52 to re-spin panel indexes. It also
 * provides a queue that collects landed jackpot icon ids for later processing.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Popups.Jackpot.Mapping;

namespace TelmeRia.Slot.Slot.Slot348.Jackpots.Config
{
    public class Slot348DefaultJackpotPopupTypeMapping : IJackpotPopupTypeMapping
    {
        private readonly IDictionary<int, string> _jackpotTypeMapping;
        
        public Slot348DefaultJackpotPopupTypeMapping()
        {
            _jackpotTypeMapping = new Dictionary<int, string>
            {
                { 30, "mini" },
                { 31, "minor" },
                { 32, "major" },
                { 33, "mega"},
            };
        }
        
        public string GetType(int jackpotId)
        {
            // The dictionary indexer throws KeyNotFoundException for any id other than 30–33.
            return _jackpotTypeMapping[jackpotId];
        }
    }

    public class Slot348JackpotConfig
    {
        /// <summary>
        /// These members are public mutable fields, so any holder of the shared config instance can
        /// change the mappings.
        /// </summary>
        public Dictionary<TelmeRia.Shared.Slot.Components.Jackpot.NamedJackpot, int> TypeToIdMapping = new Dictionary<TelmeRia.Shared.Slot.Components.Jackpot.NamedJackpot, int>()
        {
            {TelmeRia.Shared.Slot.Components.Jackpot.NamedJackpot.Mini, 30},
            {TelmeRia.Shared.Slot.Components.Jackpot.NamedJackpot.Minor, 31},
            {TelmeRia.Shared.Slot.Components.Jackpot.NamedJackpot.Major, 32},
            {TelmeRia.Shared.Slot.Components.Jackpot.NamedJackpot.Mega, 33},
        };

        public Dictionary<int, int> JackpotIdToIconId = new Dictionary<int, int>()
        {
            { 30, 30 },
            { 31, 31 },
            { 32, 32 },
            { 33, 33 },
        };

        /// <summary>
        /// Only these icon ids are accepted by Slot348JackpotDataQueue.CheckIcon.
        /// </summary>
        public List<int> JackpotIcons = new List<int>
        {
            50,
            51,
            52
        };

        /// <summary>
        /// Keyed by jackpot icon id; the value is the panel index animated by the popup manager,
        /// for example icon 51 → panel 1.
        /// </summary>
        public Dictionary<int, int> ReSpinJackpotPanelMapping = new Dictionary<int, int>
        {
            {50,0},
            {51,1},
            {52,2}
        };
    }

    public class Slot348JackpotDataQueue
    {
        /// <summary>
        /// The list is exposed directly, and readers see later additions until Clear is called.
        /// </summary>
        public List<int> JackpotItems { get; } = new List<int>();
        private readonly Slot348JackpotConfig _jackpotConfig;

        public Slot348JackpotDataQueue(Slot348JackpotConfig jackpotConfig)
        {
            _jackpotConfig = jackpotConfig;
        }

        /// <summary>
        /// Icons that are not jackpot icons are ignored. Repeated jackpot icons are appended each
        /// time, in call order, so one id can appear several times.
        /// </summary>
        public void CheckIcon(int iconId)
        {
            if (_jackpotConfig.JackpotIcons.Contains(iconId))
            {
                JackpotItems.Add(iconId);
            }
        }

        public void Clear()
        {
            JackpotItems.Clear();
        }
    }
}
