using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.Bonus
{
    /// <summary>
    /// The player's bonuses (ResponseExtensions.GetSpecialBonusValue reads the special bonus among them).
    /// </summary>
    public class UserBonusesResponse
    {
        public List<Bonus> userBonuses { get; set; }
    }
}
