/*
 * One wheel wedge: its id, whether it is disabled, and its prize.
 */
namespace TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin.Wheel;

public class Slot383WheelWedgeDto
{
    public int WedgeId { get; set; }
    public bool Disabled { get; set; }
    public Slot383WheelPrizeDto Prize { get; set; }
}
