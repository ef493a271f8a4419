/*
 * IDenominationHelper that reports denomination -1 for every response and returns one empty
 * dictionary for paytables.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Common.Denomination
{
    public class NullDenominationHelper : IDenominationHelper
    {
        public int UndefinedDenomination => -1;

        public int GetLastDenomination(SpinResponse result)
        {
            return UndefinedDenomination;
        }

        /// <summary>
        /// This dictionary is shared across calls, so anything a caller adds stays visible to later
        /// callers.
        /// </summary>
        private readonly Dictionary<int, List<List<int>>> _paytables = new Dictionary<int, List<List<int>>>();
        
        public Dictionary<int, List<List<int>>> GetDenominationPaytables(SpinResponse result)
        {
            return _paytables;
        }
    }
}
