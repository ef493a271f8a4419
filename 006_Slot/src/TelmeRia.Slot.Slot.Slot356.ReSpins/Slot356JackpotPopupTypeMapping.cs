/*
 * Maps jackpot ids 0 to 4 to popup type names, from "mini" up to "mega", using a fixed table built
 * once per instance.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Popups.Jackpot.Mapping;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins
{
    public class Slot356JackpotPopupTypeMapping : IJackpotPopupTypeMapping
    {
        private readonly IDictionary<int, string> _jackpotTypeMapping;

        public Slot356JackpotPopupTypeMapping()
        {
            _jackpotTypeMapping = new Dictionary<int, string>
            {
                {0, "mini"},
                {1, "minor"},
                {2, "major"},
                {3, "grand"},
                {4, "mega"},
            };
        }
        
        public string GetType(int jackpotId)
        {
            // Any other id makes the dictionary indexer throw KeyNotFoundException.
            return _jackpotTypeMapping[jackpotId];
        }
    }
}
