/*
 * Lists jackpot data sources with implicit values, from ProgressiveWithPrizePools at 0 to
 * StaticFile at 25; there are no aliases, so each value has one name.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data
{
    public enum JackpotDataSource
    {
        ProgressiveWithPrizePools,

        FeatureMessage,

        PaytableIcons,

        /// <summary>
        /// Inserting a member before StaticFile renumbers every member after it, which matters
        /// wherever these values are stored as numbers.
        /// </summary>
        Custom,
        Balance,
        DATA,
        FromPanelController,
        Fs,
        FullQueueWithRepeatIgnoring,
        InCash,
        Instance,
        Integration,
        Local,
        LocalControlled,
        MONEY,
        MaasApi,
        Persistent,
        REGULAR,
        Reels,
        RuntimeData,
        Server,
        Simple,
        SlotEvent,
        SlotInGameMultipleJP,
        Standard,
        StaticFile,
    }
}
