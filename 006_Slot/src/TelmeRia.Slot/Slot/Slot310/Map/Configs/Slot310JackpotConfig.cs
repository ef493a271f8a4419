/*
 * Lazily builds a static lookup from each named jackpot's integer value to its string form, for
 * Mini, Minor, Major and Grand.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Shared.Slot.Components.Jackpot;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot310.Map.Configs
{
    public class Slot310JackpotConfig
    {
        private static IDictionary<int, string> _jackpotNameById;
        /// <summary>
        /// The ?? assignment builds the table on the first read and returns the cached instance on
        /// every later read.
        /// </summary>
        public static IDictionary<int, string> JackpotNameById => _jackpotNameById ?? (_jackpotNameById = new Dictionary<int, string>
        {
            { (int)NamedJackpot.Mini,  NamedJackpot.Mini.String() },
            { (int)NamedJackpot.Minor,  NamedJackpot.Minor.String() },
            { (int)NamedJackpot.Major,  NamedJackpot.Major.String() },
            { (int)NamedJackpot.Grand, NamedJackpot.Grand.String() }
        });
    }
}
