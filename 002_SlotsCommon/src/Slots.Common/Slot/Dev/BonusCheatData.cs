/*
 * Immutable pairing of a cheat kind with an integer value, set only in the constructor.
 */
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Slot.Dev
{
    public class BonusCheatData
    {
        public ApiRequest.Cheat Cheat { get; }
        public int CheatValue { get; }

        public BonusCheatData(ApiRequest.Cheat cheat, int cheatValue)
        {
            Cheat = cheat;
            CheatValue = cheatValue;
        }
    }
}
