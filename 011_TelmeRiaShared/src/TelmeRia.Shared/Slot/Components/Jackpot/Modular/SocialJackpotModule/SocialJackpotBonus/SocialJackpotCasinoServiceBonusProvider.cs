using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
using TelmeRia.Slot;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus
{
    /// <summary>
    /// The social jackpots' bonus of a casino machine: the communal jackpot bonus feature of its current response,
    /// turned into the slot's model.
    /// </summary>
    public class SocialJackpotCasinoServiceBonusProvider : ISocialJackpotBonusProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISocialJackpotBonusConvertor _bonusConvertor;

        public SocialJackpotCasinoServiceBonusProvider(IResponseProvider<SpinResponse> responseProvider,
            ISocialJackpotBonusConvertor bonusConvertor)
        {
            _responseProvider = responseProvider;
            _bonusConvertor = bonusConvertor;
        }

        public bool IsSocialJackpotBonusExist => GetSocialJackpotBonusModel().IsExist();

        public CommunalJackpotsBonusModel GetSocialJackpotBonusModel()
        {
            var feature = _responseProvider.Current?.GetCommunalJackpotBonusFeature();

            return feature == null ? null : _bonusConvertor.ConvertObject(feature);
        }
    }
}
