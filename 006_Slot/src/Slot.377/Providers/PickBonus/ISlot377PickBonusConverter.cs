/*
 * Converts the pick bonus game dto from the response into the slot 377 pick bonus model.
 */
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;
using TelmeRia.Slot.Slot.Slot377.Model;

namespace TelmeRia.Slot.Slot.Slot377.Providers.PickBonus
{
    public interface ISlot377PickBonusConverter
    {
        public Slot377PickBonusModel Convert(Slot377PickBonusGameDto pickBonusGame);
    }
}
