/*
 * Initializes watermarks, with a flag for whether to set the initial ones.
 */
namespace TelmeRia.Shared.Slot.Watermarks
{
    public interface IWatermarkEngineController
    {
        void Initialize(bool setInitialWatermarks);
    }
}
