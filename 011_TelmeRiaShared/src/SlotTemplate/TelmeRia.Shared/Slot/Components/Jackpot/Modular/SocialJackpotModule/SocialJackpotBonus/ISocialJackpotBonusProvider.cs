namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus
{
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;

    public interface ISocialJackpotBonusProvider
    {
        /// <summary>
        /// Gets if social jackpot bonus flag exist.
        /// </summary>
        bool IsSocialJackpotBonusExist { get; }

        /// <summary>
        /// Gets social jackpots model <see cref="CommunalJackpotsBonusModel"/>.
        /// </summary>
        CommunalJackpotsBonusModel GetSocialJackpotBonusModel();
    }
}
