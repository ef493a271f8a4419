using TelmeRia.Shared.Managers;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus
{
    /// <summary>
    /// The bets the social jackpots' bonus is measured against: the current total bet and the lowest max bet.
    /// </summary>
    public class SocialJackpotBetInfoDataProvider : ISocialJackpotBetInfoDataProvider
    {
        private readonly GameFeatureManager _betManager;

        public SocialJackpotBetInfoDataProvider(GameFeatureManager betManager)
        {
            _betManager = betManager;
        }

        public long TotalBetValue => _betManager.TotalFeatureValue;

        public long MinMaxBetValue => _betManager.MinMaxBet;
    }
}
