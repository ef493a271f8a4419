/*
 * Exposes the communal jackpot bonus carried in the current start-game model as a social jackpot
 * bonus. Both members read it again through Current on each access, so they follow whatever
 * start-game response the provider holds at that moment.
 */
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot369.Api.Model;

namespace TelmeRia.Slot.Slot.Slot369.SocialJackpot
{
	public class Slot369SocialJackpotMaasServiceBonusProvider: ISocialJackpotBonusProvider
	{
		private IResponseProvider<Slot369MaasStartGameModel> _communalJackpotBonusProvider;

		public Slot369SocialJackpotMaasServiceBonusProvider(
			IResponseProvider<Slot369MaasStartGameModel> communalJackpotBonusProvider)
		{
			_communalJackpotBonusProvider = communalJackpotBonusProvider;
		}

		/// <summary>
		/// True when the bonus model reports that it exists through IsExist.
		/// </summary>
		public bool IsSocialJackpotBonusExist => _communalJackpotBonusProvider.Current.CommunalJackpotsBonusModel.IsExist();

		public CommunalJackpotsBonusModel GetSocialJackpotBonusModel() =>
			_communalJackpotBonusProvider.Current.CommunalJackpotsBonusModel;
	}
}
