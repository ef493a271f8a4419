/*
 * Where a slot was clicked from: default, last played, recommended or reel travelers recovery.
 */
namespace ZALVETIA.Common.Stages.Slot.Enums
{
    public enum SlotClickSource
    {
        Default,
        LastPlayed,
        Recommended,
        ReelTravelersRecovery
    }
}
