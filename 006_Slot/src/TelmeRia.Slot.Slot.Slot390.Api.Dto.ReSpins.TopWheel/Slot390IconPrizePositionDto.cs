/*
 * Wheel position entry: string Position and Prizes, plus Won as a Slot354 prize.
 */
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins.TopWheel
{
    public class Slot390IconPrizePositionDto
    {
        public string Position;
        public string Prizes;
        public Slot354PrizeDto Won;
    }
}
