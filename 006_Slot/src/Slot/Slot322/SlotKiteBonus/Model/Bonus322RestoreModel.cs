/*
 * Holds a prize id and a prize amount for the kite bonus; it has no logic.
 */
using System;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Provider;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Model
{
    [Obsolete]
    public class Bonus322RestoreModel
    {
        public int PrizeId { get; set; }
        public double PrizeAmount { get; set; }

    }
}
