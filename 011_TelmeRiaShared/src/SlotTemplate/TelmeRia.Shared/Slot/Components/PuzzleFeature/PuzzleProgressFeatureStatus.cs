namespace TelmeRia.Shared.Slot.Components.PuzzleFeature
{
    /// <summary>
    /// Status of puzzle bonus feature.
    /// </summary>
    public enum PuzzleProgressFeatureStatus
    {
        /// <summary>
        /// The feature status is undefined. Should be initialized.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// The feature is not allowed by the bet level.
        /// </summary>
        NotAllowed = 1,

        /// <summary>
        /// The feature activation progress accumulation is deactivated in the backoffice configuration.
        /// </summary>
        Deactivated = 2,

        /// <summary>
        /// Minimum bet count of collectible pieces are collected.
        /// </summary>
        MinCollectible = 3,

        /// <summary>
        /// Some collectible pieces are collected.
        /// </summary>
        MoreCollectible = 4,

        /// <summary>
        /// All collectible pieces are collected.
        /// </summary>
        MaxCollectible = 5,

        /// <summary>
        /// The progress state of locked and active.
        /// </summary>
        LockedActive = 6,

        /// <summary>
        /// The progress state of locked and inactive.
        /// </summary>
        LockedInactive = 7,

        // The states of Slot185's progress panel (values are guesses, distinct from the others).
        None = 8,
        Active1 = 9,
        Active2 = 10,
        Active3 = 11,
        Active4 = 12,
        InitialSwitchOff = 13,
        PuzzleFinished = 14
    }
}
