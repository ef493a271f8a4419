/*
 * Reads the regular bonus info and claims a bonus, both through the session-checking conveyor with
 * URL-encoded data. The info request sends an empty object. The claim request sends the bonus
 * type's enum value as bonusTypeId to a POST address built by CreateAddressPostWithQueryString.
 */
using System.Threading.Tasks;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.NewBonus;
using Slots.Common.API.Model.RegularBonus;
using Slots.Common.API.Model.TimeBonus;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
	public class RegularBonusApi : ApiBaseWithSessionCheck, IRegularBonusApi
	{
		#region Addresses

		private readonly ApiCommunication.Network.RpcAddress _getBonusInfo;
		private readonly ApiCommunication.Network.RpcAddress _bonusClaim;
		#endregion

		#region Ctor

		public RegularBonusApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.RegularBonus))
		{
			// The info address has an empty method name, so it is built from the communicator's
			// route alone.
			_getBonusInfo = CreateAddressGet(string.Empty);
			_bonusClaim = CreateAddressPostWithQueryString("claim");
		}

		#endregion

		public Task<RegularBonusesResponse> GetRegularBonusesInfoAsync()
		{
			return RequestConveyor
				.MakeRequestAsync<RegularBonusesResponse>(_getBonusInfo, () => new object(), contentType: ContentTypeProvider.UrlEncoded);
		}

		public Task<ClaimResponse> ClaimBonusAsync(NewUserBonusType bonusType)
		{
			// bonusTypeId carries the integer value of the NewUserBonusType enum, not its name.
			return RequestConveyor.MakeRequestAsync<ClaimResponse>(_bonusClaim,
				() => new ClaimRequest().SideEffect(request => { request.bonusTypeId = (int)bonusType; }), contentType: ContentTypeProvider.UrlEncoded);
		}
	}
}
