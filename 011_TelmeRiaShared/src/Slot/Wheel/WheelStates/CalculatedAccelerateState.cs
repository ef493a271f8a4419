using TelmeRia.Shared.Slot.Wheel.WheelStates.PreCalculations;
using TelmeRia.Slot.Wheel.WheelStates;

namespace TelmeRia.Shared.Slot.Wheel.WheelStates
{
    /// <summary>
    /// An AccelerateState (speed between Speed and zero over Duration) whose distance is known before it starts.
    /// </summary>
    public class CalculatedAccelerateState : AccelerateState, IWheelStateAngleRotation
    {
        public float GetResultAngleOffset()
        {
            return GetAccelerateDistance(GetDuration()) - CurrentAngle;
        }
    }
}
