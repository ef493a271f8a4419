/*
 * Lists the watermark icon ids and creates an info object of type T for a given watermark icon id.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.Watermarks
{
    public interface IWatermarkDataProvider<T>
    {
        IList<int> WatermarkIcons { get; }
        
        T CreateInfo(int watermarkIconId);
    }
}
