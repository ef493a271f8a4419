/*
 * Asynchronously loads sticky objects of a Slot264StickyIconUiControl subtype from reel-engine
 * mappings. A flag selects whether shadows are being loaded.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot264.Mapping;

namespace TelmeRia.Slot.Slot.Slot264.StickyIcons.StickyLoader
{
    internal interface ISlot264StickyLoader
    {
        Task LoadStickyObjectsAsync<T>(IReadOnlyList<Slot264ReelEngineMapping> mapping, bool isShadowsLoading)
            where T : Slot264StickyIconUiControl;
    }
}
