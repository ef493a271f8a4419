namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data
{
    public enum JackpotDataSource
    {
        ProgressiveWithPrizePools,

        FeatureMessage,

        PaytableIcons,

        Custom,
    }
}
