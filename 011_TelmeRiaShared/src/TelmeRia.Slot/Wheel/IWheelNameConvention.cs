/*
 * Scene names for the wheel, its sector pattern, sector text and sector win state.
 */
namespace TelmeRia.Slot.Wheel;

public interface IWheelNameConvention
{
    string WheelName { get; }
    string WheelSectorPattern { get; }
    string WheelSectorTextName { get; }
    string WheelSectorWinStateName { get; }
}
