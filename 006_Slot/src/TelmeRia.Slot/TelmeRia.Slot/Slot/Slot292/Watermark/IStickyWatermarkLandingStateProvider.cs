/*
 * Returns the landing state name for a given icon id.
 */
namespace TelmeRia.Slot.Slot.Slot292.Watermark
{
    public interface IStickyWatermarkLandingStateProvider
    {
        string GetLandingState(int iconId);
    }
}
