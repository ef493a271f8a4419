using TelmeRia.Slot.Slot.Slot137;

namespace TelmeRia.Slot.Slot.Slot170
{
    /// <summary>
    /// The scene names of slot 170's respin counter panel: slot 137's (no scene of 170 is in the sources to tell otherwise).
    /// </summary>
    public class Slot170RespinCounterNameConvention : Slot137RespinCounterNameConvention
    {
    }
}
