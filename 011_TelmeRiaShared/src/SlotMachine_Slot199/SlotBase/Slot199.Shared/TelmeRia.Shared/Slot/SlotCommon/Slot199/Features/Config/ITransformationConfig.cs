/*
 * Holds two read-only int-to-int maps for transformation, one keyed by icon and one by icon type,
 * plus a static icon height.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot199
{
    public interface ITransformationConfig
    {
        IReadOnlyDictionary<int, int> TransformationIconsMapping { get; }
        IReadOnlyDictionary<int, int> TransformationIconsTypeMapping { get; }
        int StaticIconHeight { get; }
    }
}
