namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus
{
    public interface ISocialJackpotBetInfoDataProvider
    {
        /// <summary>
        /// Gets current total bet value.
        /// </summary>
        long TotalBetValue { get; }

        /// <summary>
        /// Gets current max bet value.
        /// </summary>
        long MinMaxBetValue { get; }
    }
}
