/*
 * Maps each named jackpot to its numeric id: Grand 0, Super 1, Mega 2 and Social 3. The ids are
 * distinct, so a reverse lookup by id finds exactly one type.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.Jackpot;

namespace TelmeRia.Slot.Slot.Slot354.Jackpots
{
    public class Slot354JackpotConfig
    {
        public Dictionary<NamedJackpot, int> TypeToIdMapping = new Dictionary<NamedJackpot, int>
        {
            { NamedJackpot.Grand, 0 },
            { NamedJackpot.Super, 1 },
            { NamedJackpot.Mega, 2 },
            { NamedJackpot.Social, 3 },
        };
    }
}
