namespace TelmeRia.Slot.Slot.Slot178
{
    /// <summary>
    /// The scene names of slot 178's respin counter panel: slot 137's (no scene of 178 is in the sources to tell otherwise).
    /// </summary>
    public class Slot178RespinCounterNameConvention : Slot137.Slot137RespinCounterNameConvention
    {
    }
}
