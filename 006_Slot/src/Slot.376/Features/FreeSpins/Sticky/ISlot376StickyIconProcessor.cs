/*
 * Processes sticky icons for the free spin type string it exposes. It returns a list of sticky
 * scatter icon controls and offers Cleanup.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Sticky
{
    public interface ISlot376StickyIconProcessor
    {
        public string FreeSpinType { get; }

        public Task ProcessStickyIconsAsync(CancellationToken token);
        public void Cleanup();
        public List<Slot376ScatterUiControl> GetStickyIcons();
    }
}
