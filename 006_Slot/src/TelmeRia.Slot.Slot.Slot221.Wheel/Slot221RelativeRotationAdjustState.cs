/*
 * Rotation-adjust wheel state whose stop distance angle is set at run time through a fluent
 * setter.
 */
using TelmeRia.Slot.Wheel.WheelStates;

namespace TelmeRia.Slot.Slot.Slot221.Wheel
{
  public class Slot221RelativeRotationAdjustState : RelativeRotationAdjustState
  {
    private float _stopDistanceAngle;

    protected override float StopDistanceAngle => _stopDistanceAngle;

    public Slot221RelativeRotationAdjustState WithStopDistanceAngle(float angle)
    {
      _stopDistanceAngle = angle;
      return this;
    }
  }
}
