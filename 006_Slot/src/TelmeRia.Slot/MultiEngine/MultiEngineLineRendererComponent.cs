namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// The lines renderer of a multi-engine slot (slots 231, 248 register it): every reels engine's win lines drawn
    /// by the slot's one lines object, as <see cref="MultiEngineSingleHolderLineRendererComponent"/> does.
    /// </summary>
    internal class MultiEngineLineRendererComponent : MultiEngineSingleHolderLineRendererComponent
    {
    }
}
