using TelmeRia.Slot.Slot.Slot137;

namespace TelmeRia.Slot.Slot.Slot245
{
    /// <summary>The scene names of slot 245's re-spin counter panel: those of slot 137.</summary>
    public class Slot245RespinCounverNameConvention : Slot137RespinCounterNameConvention
    {
    }
}
