using TelmeRia.Slot.MultiEngine.Actions.Lines;

namespace TelmeRia.Slot.Slot.Slot384.Components
{
    /// <summary>
    /// The free spins of slot 384 and the machines built like it (408): every reel engine starts, stops on its part of
    /// the response and shows its own win lines.
    /// </summary>
    internal class Slot384MultiEngineFreeSpinAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
    }
}
