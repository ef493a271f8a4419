/*
 * Maps a server bonus id onto one of two local progressive bonus ids before passing it to the base
 * bonus.
 */
using Slots.Common.Machines;

namespace TelmeRia.Slot.Slot.Slot135.ProgressBonus
{
    public class Slot135ProgressiveBonus : ProgressiveBonus
    {
        private const int FirstBonusId = 0;
        private const int LastBonusId = 1;
        private const int LastBonusServerId = 31;

        public Slot135ProgressiveBonus(int machineId, int bonusId) : base(machineId, GetProgressiveBonusId(bonusId))
        {
        }

        private static int GetProgressiveBonusId(int id)
        {
            // Only server id 31 becomes 1; every other id, including unknown ones, becomes 0.
            return id == LastBonusServerId ? LastBonusId : FirstBonusId;
        }
    }
}
