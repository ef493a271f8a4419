/*
 * Identifies the won wheel prize by its id.
 */
namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins.TopWheel
{
    public class Slot390WheelPrizeWonDto {
        public int Id { get; set; }
    }
}
