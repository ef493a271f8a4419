/*
 * Keeps an in-memory preloading status for each slot id. SetStatus writes it and the query methods
 * read it back. An id that was never set reads as NotSupported, so IsPreloadingCompleted returns
 * false for it.
 */
using System.Collections.Generic;
using Slots.Common.DynamicAssets;

namespace Slots.Common.Slot.DynamicAssets
{
    public class SlotPreloadingStatusProvider : ISlotDynamicAssetsPreloadingStatusProvider
    {
        private readonly IDictionary<int, DynamicComponentLoadingStatus> _slotPreloadingStatusBySlotId =
                new Dictionary<int, DynamicComponentLoadingStatus>();

        public void SetStatus(int slotId, DynamicComponentLoadingStatus status)
        {
            // Indexer assignment adds a new id or overwrites the earlier status, so the latest
            // call wins.
            _slotPreloadingStatusBySlotId[slotId] = status;
        }

        public bool Contains(int slotId)
        {
            return _slotPreloadingStatusBySlotId.ContainsKey(slotId);
        }

        public DynamicComponentLoadingStatus GetPreloadingStatus(int slotId)
        {
            if (!Contains(slotId))
            {
                return DynamicComponentLoadingStatus.NotSupported;
            }

            return _slotPreloadingStatusBySlotId[slotId];
        }

        public bool IsPreloadingCompleted(int slotId)
        {
            return GetPreloadingStatus(slotId) == DynamicComponentLoadingStatus.Completed;
        }
    }
}
