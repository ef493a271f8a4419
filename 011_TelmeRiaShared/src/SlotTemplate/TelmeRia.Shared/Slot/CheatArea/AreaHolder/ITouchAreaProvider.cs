/*
 * Exposes a single get-only AbstractTouchArea property.
 */
namespace TelmeRia.Shared.Slot.CheatArea.AreaHolder
{
    using TelmeRia.Slot.CheatArea.Area;

    public interface ITouchAreaProvider
    {
        AbstractTouchArea TouchArea { get; }
    }
}
