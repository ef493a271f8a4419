/*
 * Wraps the bet multiplier value that free-spin responses carry.
 */
namespace TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin.Wheel;

public class Slot383BetMultiplier
{
    public long Multiplier { get; set; }
}
