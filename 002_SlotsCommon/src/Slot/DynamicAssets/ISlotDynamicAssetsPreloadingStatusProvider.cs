/*
 * Tracks a DynamicComponentLoadingStatus for each slot id, with calls to set it, read it, check
 * whether preloading has completed and check whether a slot is tracked at all.
 */
namespace Slots.Common.Slot.DynamicAssets
{
    using Slots.Common.DynamicAssets;

    public interface ISlotDynamicAssetsPreloadingStatusProvider
    {
        void SetStatus(int slotId, DynamicComponentLoadingStatus status);

        DynamicComponentLoadingStatus GetPreloadingStatus(int slotId);

        bool IsPreloadingCompleted(int slotId);

        bool Contains(int slotId);
    }
}
