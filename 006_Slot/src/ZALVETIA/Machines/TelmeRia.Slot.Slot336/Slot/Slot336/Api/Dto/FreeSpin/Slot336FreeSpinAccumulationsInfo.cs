/*
 * Groups the free-spin collected icons into three colour buckets, blue, red and green, each
 * holding its own icon lists.
 */
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin
{
    [UsedImplicitly]
    public class Slot336FreeSpinAccumulationsInfo
    {
        public Slot336FreeSpinCollectionItemCollection BlueCollection { get; set; }
        public Slot336FreeSpinCollectionItemCollection RedCollection { get; set; }
        public Slot336FreeSpinCollectionItemCollection GreenCollection { get; set; }
    }
}
