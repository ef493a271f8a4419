/*
 * Names the wheel node "wheel" and the sector pattern "item_0", and leaves the sector text and win
 * state names empty.
 */
using TelmeRia.Slot.Wheel;

namespace TelmeRia.Slot.Slot.Slot221.Wheel
{
  public class Slot221WheelNameConvention : IWheelNameConvention
  {
    public string WheelName => "wheel";

    public string WheelSectorPattern => "item_0";

    public string WheelSectorTextName { get; } = string.Empty;

    public string WheelSectorWinStateName { get; } = string.Empty;
  }
}
