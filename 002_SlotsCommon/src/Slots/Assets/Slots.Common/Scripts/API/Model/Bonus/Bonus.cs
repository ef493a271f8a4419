/*
 * Pairs a new-user bonus type with the BonusInfo that holds its timing and amount.
 */
using Slots.Common.API.Model.NewBonus;

namespace Slots.Common.API.Model.Bonus
{
    public class Bonus
    {
        public NewUserBonusType BonusType { get; set; }
        public BonusInfo BonusInfo { get; set; }
    }
}
