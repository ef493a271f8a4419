/*
 * Maps an icon id to a jackpot id from the position of the configured jackpot icon group that
 * holds it, with an optional fixed offset added.
 */
using TelmeRia.Slot.Slot.Slot366.Configs;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot366.Features
{
    public class Slot366JackpotIconsProvider
    {
        private readonly Slot366JackpotsConfig _jackpotsConfig;

        public Slot366JackpotIconsProvider(Slot366JackpotsConfig jackpotsConfig)
        {
            _jackpotsConfig = jackpotsConfig;
        }
        
        public int GetJackpotId(int iconId, bool withOffset)
        {
            // Position follows the order of the dictionary's values. For example, a match in the
            // third group gives 2, or 2 + FastOffset when an offset is asked for. No match returns
            // -1, and the offset is never added to it.
            var jackpotId = _jackpotsConfig.JackpotIdToJackpotIcons.Values.FirstIndexOf(x => x.Contains(iconId));
            if (jackpotId == -1)
                return jackpotId;

            if (!withOffset)
                return jackpotId;

            return jackpotId + _jackpotsConfig.FastOffset;
        }
    }
}
