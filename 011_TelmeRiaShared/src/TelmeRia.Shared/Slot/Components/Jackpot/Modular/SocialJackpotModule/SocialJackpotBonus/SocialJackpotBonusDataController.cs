namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus
{
    using System;
    using System.Linq;
    using Slots.Common.API.Model.SocialJackpot;

    /// <summary>
    /// The social jackpot bonus of this machine's social jackpot (the bonus entry of its instance id): its seed multiplier
    /// times the total bet, the bet counted up to the lowest max bet.
    /// </summary>
    public class SocialJackpotBonusDataController : ISocialJackpotBonusDataController
    {
        private readonly ISocialJackpotBonusProvider _bonusProvider;
        private readonly ISocialJackpotBetInfoDataProvider _betInfoDataProvider;
        private readonly ISocialJackpotDataProvider _dataProvider;
        private readonly string _socialJackpotInstanceIds;

        public SocialJackpotBonusDataController(ISocialJackpotBonusProvider bonusProvider, ISocialJackpotBetInfoDataProvider betInfoDataProvider,
            ISocialJackpotDataProvider dataProvider, string socialJackpotInstanceIds)
        {
            _bonusProvider = bonusProvider;
            _betInfoDataProvider = betInfoDataProvider;
            _dataProvider = dataProvider;
            _socialJackpotInstanceIds = socialJackpotInstanceIds;
        }

        public bool IsSocialJackpotBonusExist => _dataProvider.IsEnabled && _bonusProvider.IsSocialJackpotBonusExist;

        public long GetSocialJackpotBonus()
        {
            var jackpot = _bonusProvider.GetSocialJackpotBonusModel()?.Jackpots.FirstOrDefault(j => j.JackpotId == _socialJackpotInstanceIds);
            if (jackpot == null)
            {
                return 0;
            }

            return jackpot.BonusSeedMultiplier * Math.Min(_betInfoDataProvider.TotalBetValue, _betInfoDataProvider.MinMaxBetValue);
        }
    }
}
