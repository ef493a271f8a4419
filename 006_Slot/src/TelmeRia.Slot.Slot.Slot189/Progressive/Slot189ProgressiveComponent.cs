using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot189.Progressive
{
    /// <summary>The progressive of slot 189 (placed after the free spins animation). Its behaviour is not written yet.</summary>
    public class Slot189ProgressiveComponent : EnvironmentComponent
    {
    }
}
