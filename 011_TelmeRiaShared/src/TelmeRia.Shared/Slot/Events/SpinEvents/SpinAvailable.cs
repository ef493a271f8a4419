namespace TelmeRia.Shared.Slot.Events.SpinEvents
{
    // The slot is idle and a spin may be made.
    public class SpinAvailable { }
}
