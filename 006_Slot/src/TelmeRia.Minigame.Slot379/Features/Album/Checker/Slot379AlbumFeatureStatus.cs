/*
 * Reports the album feature as enabled only while the slot is idle and neither autospins nor free
 * spins are running; the state provider is read on every access.
 */
using TelmeRia.Slot.Common.Infra;

namespace TelmeRia.Slot.Slot.Slot379.Features.Album.Checker
{
    public class Slot379AlbumFeatureStatus : ISlot379AlbumFeatureStatus
    {
        private readonly ISlotStateProvider _slotStateProvider;
        
        public Slot379AlbumFeatureStatus(ISlotStateProvider slotStateProvider)
        {
            _slotStateProvider = slotStateProvider;
        }
        
        public bool IsFeatureEnabled =>
            !_slotStateProvider.IsAutospins
            && !_slotStateProvider.IsFreespins
            && _slotStateProvider.IsIdle;
    }
}
