/*
 * Translates between jackpot ids, jackpot names and icon ids for the jackpot popup mapping. The
 * ids are not contiguous: 3 is absent while 4 and 5 are mapped. Lookups by name or icon return -1
 * when nothing matches, while GetType indexes the dictionary directly.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Popups.Jackpot.Mapping;

namespace TelmeRia.Slot.Slot.Slot401.Configs
{
    public class Slot401JackpotsConfig : IJackpotPopupTypeMapping
    {
        private readonly IDictionary<int, string> _jackpotTypeMapping = new Dictionary<int, string>
        {
            [0] = "mini",
            [1] = "minor",
            [2] = "major",
            [5] = "maxi",
            [4] = "mega",
        };

        private readonly IDictionary<string, int> _jackpotNameMapping = new Dictionary<string, int>
        {
            ["mini"] = 0,
            ["minor"] = 1,
            ["major"] = 2,
            ["maxi"] = 5,
            ["mega"] = 4,
        };

        private readonly IDictionary<int, int> _iconToJackpotIdMapping = new Dictionary<int, int>
        {
            [26] = 0,
            [27] = 1,
            [28] = 5,
            [29] = 2
        };

        /// <summary>
        /// An id with no entry, such as 3, throws KeyNotFoundException.
        /// </summary>
        public string GetType(int jackpotId) => _jackpotTypeMapping[jackpotId];

        public int GetJackpotId(string jackpotName)
        {
            if (_jackpotNameMapping.TryGetValue(jackpotName, out var jackpotId))
            {
                return jackpotId;
            }
            // Falls back to a lower-case match, so "Major" resolves to 2. A null name makes the
            // first TryGetValue throw.
            if (_jackpotNameMapping.TryGetValue(jackpotName.ToLower(), out var jackpotIdLoverCase))
            {
                return jackpotIdLoverCase;
            }

            return -1;
        }

        /// <summary>
        /// Icon 28 maps to 5 and icon 29 to 2, so icon order and id order differ.
        /// </summary>
        public int GetJackpotId(int iconId)
        {
            if (_iconToJackpotIdMapping.TryGetValue(iconId, out var jackpotId))
            {
                return jackpotId;
            }

            return -1;
        }
    }
}
