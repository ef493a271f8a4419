/*
 * Gives the initial watermarks state as a bool.
 */
namespace TelmeRia.Shared.Slot.Watermarks
{
    public interface IWatermarkInitializeStateProvider
    {
        bool GetInitialWatermarksState();
    }
}
