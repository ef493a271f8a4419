/*
 * Maps numeric jackpot ids 0 to 5 onto popup type names, from mini for 0 up to grand for 5.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Popups.Jackpot.Mapping {
    public class DefaultJackpotPopupTypeMapping: IJackpotPopupTypeMapping
    {
        private readonly IDictionary<int, string> _jackpotTypeMapping; 
        
        public DefaultJackpotPopupTypeMapping()
        {
            _jackpotTypeMapping = new Dictionary<int, string>()
            {
                {0, "mini"},
                {1, "minor"},
                {2, "major"},
                {3, "mega"},
                {4, "super"},
                {5, "grand"},
            };
        }

        public string GetType(int jackpotId)
        {
            // Any id outside 0 to 5 throws KeyNotFoundException, while 3 returns mega.
            return _jackpotTypeMapping[jackpotId];
        }
    }
}
