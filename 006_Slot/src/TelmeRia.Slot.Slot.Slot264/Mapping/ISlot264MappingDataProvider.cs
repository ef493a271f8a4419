/*
 * Internal provider of a read-only list of Slot264 reel-engine mappings.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot264.Mapping
{
    internal interface ISlot264MappingDataProvider
    {
        IReadOnlyList<Slot264ReelEngineMapping> ReelEnginesMappings { get; }
    }
}
