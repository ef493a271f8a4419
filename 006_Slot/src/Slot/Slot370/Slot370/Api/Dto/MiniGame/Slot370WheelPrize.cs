/*
 * Wheel outcome: wedge and section ids plus prize type and a double value.
 */
namespace TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame
{
    public class Slot370WheelPrize
    {
        public int      WedgeId    { get; set; }
        public int      SectionId  { get; set; }
        public string   PrizeType  { get; set; }
        public double   PrizeValue { get; set; }
    }
}
