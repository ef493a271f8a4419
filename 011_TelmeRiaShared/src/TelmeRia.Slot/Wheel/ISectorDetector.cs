/*
 * Tells whether a given angle falls inside a wheel sector.
 */
namespace TelmeRia.Slot.Wheel;

public interface ISectorDetector
{
    bool IsCurrentSector(IWheelSector sector, float angle);
}
