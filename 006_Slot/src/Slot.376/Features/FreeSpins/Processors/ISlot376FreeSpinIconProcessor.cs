/*
 * Processes one scatter data model for a free spin icon, given the current list of sticky icon
 * controls. It exposes a Color string.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Processors
{
    public interface ISlot376FreeSpinIconProcessor
    {
        public string Color{ get; }
        public Task ProcessIconAsync(Slot376ScatterDataModel scatData, List<Slot376ScatterUiControl> stickyIcons, CancellationToken token);
    }
}
