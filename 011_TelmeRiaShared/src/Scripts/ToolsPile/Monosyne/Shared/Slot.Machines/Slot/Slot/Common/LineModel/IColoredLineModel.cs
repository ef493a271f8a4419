using Monosyne;

namespace TelmeRia.Slot.Common.LineModel
{
    /// <summary>
    /// Provides the <see cref="IColoredLineModel"/> properties by row id.
    /// </summary>
    public interface IColoredLineModel : TelmeRia.Core.Lines.ILineModel
    {
        /// <summary>
        /// Returns the <see cref="Color"/> by the specified row id.
        /// </summary>
        Color GetColor(int index);
    }
}
