/*
 * Extends IWatermarkEngineController with a typed WatermarkEngine for a reference type T.
 */
using TelmeRia.Shared.Slot.Watermarks;

namespace TelmeRia.Slot.Slot.Slot408.Watermark
{
    public interface ISlot408WatermarkEngineController<T> : IWatermarkEngineController
        where T : class
    {
        WatermarkEngine<T> Engine { get; }
    }
}
