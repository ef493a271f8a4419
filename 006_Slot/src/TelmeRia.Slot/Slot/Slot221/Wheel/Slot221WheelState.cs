namespace TelmeRia.Slot.Slot.Slot221.Wheel
{
    /// <summary>
    /// The states of slot 221's wheel by their index (Slot221WheelStateBuilder): the last one, the final rotation
    /// onto the stop sector (Slot221WheelControllerFacade.FinishRotationStateIndex), is where the cursor drops.
    /// </summary>
    public enum Slot221WheelState
    {
        DROP = Slot221WheelControllerFacade.FinishRotationStateIndex
    }
}
