/*
 * Splits PuzzleProgressFeatureStatus into active statuses (the three collectible tiers) and
 * inactive ones (NotAllowed and Deactivated). Undefined is in neither set, so both methods return
 * false for it.
 */
namespace TelmeRia.Shared.Slot.Components.PuzzleFeature
{
    public static class PuzzleProgressMapStatusExtension
    {
        public static bool IsActiveState(this PuzzleProgressFeatureStatus status)
        {
            return status == PuzzleProgressFeatureStatus.MinCollectible ||
                   status == PuzzleProgressFeatureStatus.MoreCollectible ||
                   status == PuzzleProgressFeatureStatus.MaxCollectible;
        }

        public static bool IsNotActiveState(this PuzzleProgressFeatureStatus status)
        {
            return status == PuzzleProgressFeatureStatus.NotAllowed ||
                   status == PuzzleProgressFeatureStatus.Deactivated;
        }
    }
}
