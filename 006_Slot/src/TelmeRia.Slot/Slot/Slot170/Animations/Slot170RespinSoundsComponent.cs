using TelmeRia.Slot.Slot.Slot137.Respins;

namespace TelmeRia.Slot.Slot.Slot170.Animations
{
    /// <summary>
    /// The respin sounds of slot 170 and the slots built on it (178, 219): slot 137's.
    /// </summary>
    public class Slot170RespinSoundsComponent : Slot137RespinSoundsComponent
    {
    }
}
