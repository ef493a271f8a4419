/*
 * Per-reward data for the kite bonus. Slot322BonusDataProvider reads Jackpot and Value and writes
 * Size, TotalRewardValue and DragonAmount on these objects.
 */
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Provider;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Model
{
    public class Bonus322RewardModel
    {
        public int RewardId { get; set; }
        public bool Jackpot { get; set; }
        public double Value { get; set; }
        public Slot322KiteSize Size { get; set; }
        public int Kite { get; set; }
        public double TotalRewardValue { get; set; }
        public double DragonAmount { get; set; }

    }
}
