namespace TelmeRia.Slot.Slot.Slot205
{
    /// <summary>
    /// Custom configuration class for the SuperFrogs machine.
    /// </summary>
    public class Slot205FeaturePanelConfig
    {
        /// <summary>
        ///     Gets or sets index of the bug, that will be displayed on the big holder.
        /// </summary>
        public int BigBugIndex { get; set; } = 2;

        /// <summary>
        ///    Gets or sets amount of prizes to display on the feature holder.
        /// </summary>
        public int DisplayedPrizesCount { get; set; } = 3;

        /// <summary>
        ///     Gets or sets size of the pool allocated for all holders on the scene (this size will be distributed between standard and big holders).
        /// </summary>
        public int HolderPoolSize { get; set; } = 5;
    }
}
