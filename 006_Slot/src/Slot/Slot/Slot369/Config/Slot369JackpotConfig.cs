using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.Jackpot;

namespace TelmeRia.Slot.Slot.Slot369.Config
{
    public class Slot369JackpotConfig
    {
        /// <summary>
        /// Jackpots of the panel to the jackpot id the server sends.
        /// </summary>
        public Dictionary<NamedJackpot, int> TypeToIdMapping = new Dictionary<NamedJackpot, int>
        {
            [NamedJackpot.Mini] = 0,
            [NamedJackpot.Minor] = 1,
            [NamedJackpot.Major] = 2,
        };
    }
}
