namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus
{
    public interface ISocialJackpotBonusDataController
    {
        /// <summary>
        /// Gets if social jackpot bonus flag exist.
        /// </summary>
        bool IsSocialJackpotBonusExist { get; }

        /// <summary>
        /// Gets amount of social jackpot bonus.
        /// </summary>
        long GetSocialJackpotBonus();
    }
}
