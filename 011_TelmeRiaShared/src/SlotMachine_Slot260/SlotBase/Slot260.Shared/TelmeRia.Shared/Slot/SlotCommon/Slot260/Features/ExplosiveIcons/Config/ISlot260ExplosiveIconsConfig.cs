/*
 * Holds a special exploding icon id and three int gaps: for the wild animation, between the devil
 * and wild animations, and between reel anticipations.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot260
{
    public interface ISlot260ExplosiveIconsConfig
    {
        int SpecialExplodingId { get; }
        int DeltaTimeWildAnim { get; }
        int DeltaTimeBetweenDevilAndWildAnim { get; }
        int DeltaTimeBetweenReelAnticipation { get; }
    }
}
