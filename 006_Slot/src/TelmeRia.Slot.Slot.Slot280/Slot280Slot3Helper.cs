namespace TelmeRia.Slot.Slot.Slot280
{
    /// <summary>
    /// The helper of slot 280's third slot (All Mine) that its configuration module registers; nothing in the sources
    /// resolves it or calls a member of it, so it holds none.
    /// </summary>
    public class Slot280Slot3Helper
    {
    }
}
