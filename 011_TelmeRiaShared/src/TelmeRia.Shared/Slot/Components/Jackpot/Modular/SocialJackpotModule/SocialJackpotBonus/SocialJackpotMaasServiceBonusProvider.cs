using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus
{
    /// <summary>
    /// The social jackpots' bonus of a Maas machine: the one its start game model carries
    /// (the machines register their model as IResponseProvider&lt;ICommunalJackpotBonusProvider&gt;).
    /// </summary>
    public class SocialJackpotMaasServiceBonusProvider : ISocialJackpotBonusProvider
    {
        private readonly IResponseProvider<ICommunalJackpotBonusProvider> _communalJackpotBonusProvider;

        public SocialJackpotMaasServiceBonusProvider(
            IResponseProvider<ICommunalJackpotBonusProvider> communalJackpotBonusProvider)
        {
            _communalJackpotBonusProvider = communalJackpotBonusProvider;
        }

        public bool IsSocialJackpotBonusExist => GetSocialJackpotBonusModel().IsExist();

        public CommunalJackpotsBonusModel GetSocialJackpotBonusModel() =>
            _communalJackpotBonusProvider.Current?.CommunalJackpotsBonusModel;
    }
}
