using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot189.ScatterGame
{
    /// <summary>The free spins selector of slot 189's scatter game. Its behaviour is not written yet.</summary>
    public class Slot189FreeSpinsSelectorComponent : EnvironmentComponent
    {
    }
}
