namespace TelmeRia.Slot.Components
{
    /// <summary>
    /// The component that slot 199's builder adds after its wheel of fortune: its module registers it; nothing calls a
    /// member of its own, and the event it starts the wheel on is not in the sources.
    /// </summary>
    public class StartWheelOnEventComponent : SlotComponent
    {
    }
}
