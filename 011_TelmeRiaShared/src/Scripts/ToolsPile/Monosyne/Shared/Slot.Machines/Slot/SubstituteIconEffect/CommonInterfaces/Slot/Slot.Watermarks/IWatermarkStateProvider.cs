using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.Watermarks
{
    /// <summary>
    /// The main goal of this interface is to get state for watermark by random feature info.
    /// </summary>
    public interface IWatermarkStateProvider<T>
    {
        /// <summary>
        /// Gets state for icon by watermark info.
        /// </summary>
        AbstractNode GetWatermarkState(T info);
        
    }
}
