/*
 * Turns a bonus room number into the external bonus game type by casting it to Slot310BonusType
 * and looking that value up in a two-entry map.
 */
namespace TelmeRia.Slot.Slot.Slot310.Data
{
    using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
    using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Bonus;
    using Slots.Common.ExternalBonus;
    using System.Collections.Generic;

    public class Slot310BonusGameTypeProvider : ISlotBonusGameTypeProvider
    {
        public ExternalBonusGameType GetBonusGameType(int bonusRoom)
        {
            // A room whose cast value is neither WheelBonus nor PickBonus is not a key in the map,
            // so the Dictionary indexer throws KeyNotFoundException.
            return _dictionary[(Slot310BonusType)bonusRoom];
        }

        private IDictionary<Slot310BonusType, ExternalBonusGameType> _dictionary =
            new Dictionary<Slot310BonusType, ExternalBonusGameType>
            {
                { Slot310BonusType.WheelBonus, ExternalBonusGameType.LongJohnWheelBonus },
                { Slot310BonusType.PickBonus, ExternalBonusGameType.LongJohnPickBonus }
            };
    }
}
