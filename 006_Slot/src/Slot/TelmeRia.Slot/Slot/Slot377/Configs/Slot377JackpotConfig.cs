/*
 * Maps four named jackpots to ids 0 to 3; any other NamedJackpot value has no entry here.
 */
using TelmeRia.Shared.Slot.Components.Jackpot;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot377.Configs
{
    public class Slot377JackpotConfig
    {
        public Dictionary<NamedJackpot, int> TypeToIdMapping = new Dictionary<NamedJackpot, int>
        {
            [NamedJackpot.Grand] = 0,
            [NamedJackpot.Major] = 1,
            [NamedJackpot.Minor] = 2,
            [NamedJackpot.Bonus] = 3,
        };
    }
}
