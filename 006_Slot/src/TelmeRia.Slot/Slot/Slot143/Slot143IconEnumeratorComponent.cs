using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot143
{
    /// <summary>The icon enumerators of slot 143's engines (each spins its own config reels).</summary>
    internal class Slot143IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
    }
}
