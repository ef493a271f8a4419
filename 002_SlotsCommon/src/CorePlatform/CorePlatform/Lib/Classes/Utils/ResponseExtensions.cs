/*
 * Reads the value of the first bonus typed SPECIAL_BONUS in a user-bonuses response, and returns 0
 * when no such bonus exists.
 */
using System.Linq;
using Slots.Common.Lobby.Model.Bonus;

namespace Slots.Common.Utils {
    public static class ResponseExtensions {
        public static long GetSpecialBonusValue(this UserBonusesResponse response) {
            Bonus specialBonus = response.userBonuses
                .FirstOrDefault(b => b.bonusType == "SPECIAL_BONUS");

            if (specialBonus != null) {
                return specialBonus.bonusValue;
            }

            return 0;
        }
    }
}
