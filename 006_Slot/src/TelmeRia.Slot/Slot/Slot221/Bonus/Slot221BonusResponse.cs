/*
 * Server response for one bonus step. It extends the shared bonus-level response with a follow-up
 * flag and id, the free-spin count, and a unique bonus id.
 */
using TelmeRia.Slot.Slot.Slot221.Bonus;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot221
{
    public class Slot221BonusResponse : BonusLevelResponse<Slot221BonusPrizeMessage>
    {
        public bool NextBonus { get; set; }
        public int NextBonusId { get; set; }
        public int FreeSpinsCount { get; set; }
        public int BonusUniqeId { get; set; }
    }
}
