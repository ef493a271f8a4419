/*
 * Maps jackpot ids 0 to 4 to popup type names, from "mini" up to "bigMeow".
 */
using System.Collections.Generic;
using TelmeRia.Shared.Popups.Jackpot.Mapping;

namespace TelmeRia.Slot.Slot.Slot400.Config
{
    public class Slot400JackpotPopupTypeMapping : IJackpotPopupTypeMapping
    {
        private readonly IDictionary<int, string> _jackpotTypeMapping;

        public Slot400JackpotPopupTypeMapping()
        {
            _jackpotTypeMapping = new Dictionary<int, string>
            {
                { 0, "mini" },
                { 1, "minor" },
                { 2, "major" },
                { 3, "mega" },
                { 4, "bigMeow" }
            };
        }

        /// <summary>
        /// This uses the dictionary indexer, so an id outside 0 to 4 throws KeyNotFoundException
        /// instead of returning null.
        /// </summary>
        public string GetType(int jackpotId) => _jackpotTypeMapping[jackpotId];
    }
}
