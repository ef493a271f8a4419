using Monosyne;

namespace TelmeRia.Shared.Slot.Watermarks
{
    /// <summary>
    /// The watermark info 
    /// </summary>
    public struct WatermarkInfo<T> where T : class
    {
        /// <summary>
        /// Watermark global position
        /// </summary>
        public Vector2D Position;  
        /// <summary>
        /// Info for watermark
        /// </summary>
        public T Info;
    }
}
