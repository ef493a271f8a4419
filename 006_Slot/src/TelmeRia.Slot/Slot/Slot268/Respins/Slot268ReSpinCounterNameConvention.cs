using TelmeRia.Slot.Slot.Slot137;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>
    /// The scene names of slot 268's respin counter panel: slot 137's (nothing in the sources tells where 268's scene
    /// differs; a guess).
    /// </summary>
    public class Slot268ReSpinCounterNameConvention : Slot137RespinCounterNameConvention
    {
    }
}
