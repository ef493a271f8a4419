/*
 * Serves jackpot popup type names by jackpot id and a named-jackpot-to-id table for Slot408, both
 * fixed in code.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using TelmeRia.Shared.Slot.Components.Jackpot;

namespace TelmeRia.Slot.Slot.Slot408.Configs
{
    public class Slot408JackpotConfig : IJackpotPopupTypeMapping
    {
        public string GetType(int jackpotId)
        {
            // Dictionary indexer: any id other than 23, 24 or 25 throws KeyNotFoundException.
            return _jackpotTypeMapping[jackpotId];
        }

        public Dictionary<NamedJackpot, int> TypeToIdMapping = new Dictionary<NamedJackpot, int>
        {
            {NamedJackpot.Mini, 25},
            {NamedJackpot.Minor, 24},
            {NamedJackpot.MEGA, 23}
        };

        private readonly IDictionary<int, string> _jackpotTypeMapping = new Dictionary<int, string>
        {
            {23, "mega"},
            {24, "major"},
            {25, "minor"}
        };
    }
}
