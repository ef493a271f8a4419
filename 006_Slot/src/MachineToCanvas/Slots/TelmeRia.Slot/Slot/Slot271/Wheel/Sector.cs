/*
 * Wheel sector that shows a reward as the prize value times the total bet, with the rest of its
 * behaviour inherited from Carriage.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot271.Wheel
{
    class Sector : Carriage
    {
        public Sector(AbstractNode car, IReadOnlyList<WheelPrizeView> prizeView) : base(car, prizeView)
        {
        }

        public override string FormatReward(WheelPrize prize)
        {
            // Value 5 with _totalBet 200 gives 1000 before formatting.
            return (prize.Value * _totalBet).ToCommaSeparatedString();
        }
    }
}
