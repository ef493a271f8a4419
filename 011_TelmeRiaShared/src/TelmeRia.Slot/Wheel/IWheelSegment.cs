/*
 * Start, end and median angles of one wheel segment.
 */
namespace TelmeRia.Slot.Wheel;

public interface IWheelSegment
{
    float StartAngle { get; }
    float EndAngle { get; }
    float MedianAngle { get; }
}
