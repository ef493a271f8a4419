/*
 * Maps a jackpot id to the type string used for its jackpot popup; id 3 is the only mapped id.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Popups.Jackpot.Mapping;

namespace TelmeRia.Slot.Slot.Slot409.Jackpot
{
    public class Slot409JackpotPopupTypeMapping : IJackpotPopupTypeMapping
    {
        private readonly IDictionary<int, string> _jackpotTypeMapping;

        public Slot409JackpotPopupTypeMapping()
        {
            _jackpotTypeMapping = new Dictionary<int, string> { { 3, "mega" } };
        }

        public string GetType(int jackpotId)
        {
            // The indexer throws KeyNotFoundException for any id other than 3. It never returns
            // null.
            return _jackpotTypeMapping[jackpotId];
        }
    }
}
