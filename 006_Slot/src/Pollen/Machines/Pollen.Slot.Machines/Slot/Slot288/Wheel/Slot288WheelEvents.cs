/*
 * Empty marker messages sent just before and just after the wheel popup.
 */
namespace TelmeRia.Slot.Slot.Slot288.Wheel;

public class Slot288WheelEvents
{
    public class Start 
    {
    }

    public class End
    {
    }
    
}
