/*
 * Prize inside a wedge: an integer value and a type string.
 */
namespace TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame
{
    public class Slot370PrizeInfo
    {
        public int Value { get; set; }
        public string Type { get; set; }
    }
}
