namespace Slots.Common.PaymentsV2.NPS
{
    /// <summary>
    /// All NpsStorage implementations must be initialized first.
    /// </summary>
    public interface INpsStorageInitializable
    {
        /// <summary>
        /// Loads local storage. Use it in order to get actual storage extras at Pre-Init stage.
        /// </summary>
        void Initialize();
    }
}
