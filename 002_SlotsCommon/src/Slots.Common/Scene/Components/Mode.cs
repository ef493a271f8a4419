namespace Slots.Common.Scene.Components
{
    public enum Mode
    {
        /// <summary>
        /// Lower then snapshot
        /// </summary>
        AlwaysBottom = 1,

        /// <summary>
        /// Higher then snapshot, but lower then above modes
        /// </summary>
        Normal = 2,

        /// <summary>
        /// Above other popups, but lower then modal Mode
        /// </summary>
        ModalSnapshot = 3,

        /// <summary>
        /// Always above orher popups
        /// </summary>
        Modal = 4,

        /// <summary>
        /// For root container where the game resides
        /// </summary>
        AlwaysTop = 5,

        /// <summary>
        /// For root container where the game resides
        /// </summary>
        AlwaysTopAbsolute = 6
    }
}
