namespace TelmeRia.Shared.Slot.Wheel.WheelStates.PreCalculations
{
    public interface IWheelStateAngleRotation
    {
        /// <summary>
        /// Getting offset angle, which is returned to easing
        /// to rotate in the correct direction
        /// </summary>
        float GetResultAngleOffset();
    }
}
