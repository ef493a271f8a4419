/*
 * Wheel wedge: its id and the prize attached to it.
 */
namespace TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame
{
    public class Slot370WedgeInfo
    {
        public int Id { get; set; }
        public Slot370PrizeInfo Prize { get; set; }
    }
}
