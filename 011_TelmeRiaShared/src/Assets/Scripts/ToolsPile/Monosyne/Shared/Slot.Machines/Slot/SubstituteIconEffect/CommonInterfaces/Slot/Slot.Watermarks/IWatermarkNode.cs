/*
 * Extends the non-generic watermark node with a typed list of drawable watermarks, limited to
 * reference types.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.Watermarks
{
    public interface IWatermarkNode<T> : IWatermarkNode where T : class
    {
        List<WatermarkInfo<T>> DrawableWatermarks { get; }
    }
}
