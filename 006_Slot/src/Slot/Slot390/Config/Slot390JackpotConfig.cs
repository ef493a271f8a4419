/*
 * Two fixed mappings for jackpots: named jackpot kind to numeric id, and numeric id to the
 * lowercase popup type string. Both use ids 0, 1, 2 and 4, with no entry for 3.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.Jackpot;

namespace TelmeRia.Slot.Slot.Slot390.Config
{
    public class Slot390JackpotConfig
    {
        public Dictionary<NamedJackpot, int> TypeToIdMapping = new Dictionary<NamedJackpot, int>
        {
            {NamedJackpot.Mini, 0},
            {NamedJackpot.Minor, 1},
            {NamedJackpot.Major, 2},
            {NamedJackpot.Mega, 4}
        };
    }
    
    public class Slot390JackpotPopupTypeMapping : 
        Shared.Popups.Jackpot.Mapping.IJackpotPopupTypeMapping
    {
        private readonly IDictionary<int, string> _jackpotTypeMapping  =
            new Dictionary<int, string>
        {
            {0, "mini"},
            {1, "minor"},
            {2, "major"},
            {4, "mega"},
        };
        
        public string GetType(int jackpotId)
        {
            // The dictionary indexer throws KeyNotFoundException for any id not listed, such as 3.
            return _jackpotTypeMapping[jackpotId];
        }
    }
}
