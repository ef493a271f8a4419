/*
 * One wheel prize with a numeric value, type text and id.
 */
namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins.TopWheel
{
    public class Slot390PrizeDto {
        public int Value;
        public string Type;
        public int Id;
    }
}
