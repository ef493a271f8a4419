/*
 * Copies the four pick-bonus fields from the server DTO into the domain model that the start-game
 * and pick-bonus route providers store on their targets.
 */
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;
using TelmeRia.Slot.Slot.Slot377.Model;

namespace TelmeRia.Slot.Slot.Slot377.Providers.PickBonus
{
    public class Slot377PickBonusConverter : ISlot377PickBonusConverter
    {
        /// <summary>
        /// The argument is dereferenced without a check, so a null DTO throws
        /// NullReferenceException; the start-game route checks for null before calling.
        /// </summary>
        public Slot377PickBonusModel Convert(Slot377PickBonusGameDto pickBonusGame)
        {
            return new Slot377PickBonusModel
            {
                CurrentPick = pickBonusGame.CurrentPick,
                PicksLeft = pickBonusGame.PicksLeft,
                Multipliers = pickBonusGame.Multipliers,
                Picks = pickBonusGame.Picks
            };
        }
    }
}
