/*
 * Asynchronously loads sticky watermark controls of a Slot270StickyWatermarkUiControl subtype for
 * the given dynamic icons, and returns them as a list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot270.StickyWatermarks
{
    public interface ISlot270StickyWatermarkLoader
    {
        Task<List<T>> LoadStickyObjectsAsync<T>(IList<DynamicIcon> icons)
            where T : Slot270StickyWatermarkUiControl;
    }
}
