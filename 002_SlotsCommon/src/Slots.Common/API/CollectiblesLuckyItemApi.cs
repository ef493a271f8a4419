/*
 * Sends the three lucky item actions as POST requests through the session-checked conveyor:
 * switching, claiming and fetching the next items. Each request carries the item id in a
 * SwitchClickedRequest.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.API.Model.Collectibles.LuckyItem;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
	public class CollectiblesLuckyItemApi : ApiBaseWithSessionCheck, ICollectiblesLuckyItemApi
	{
		private readonly RpcAddress _postSwitchAddress;

		private readonly RpcAddress _postClaimAddress;

		private readonly RpcAddress _postCardsAddress;
		
		/// <summary>
		/// These are instance field initializers, which run before the constructor body, so the
		/// addresses built there can read them.
		/// </summary>
		private readonly string _postSwitchMethod = "magical-item-reward";
		private readonly string _postClaimMethod = "magical-item-reward/claim";
		private readonly string _postCardsMethod = "magical-item-reward/nextItems";

		public CollectiblesLuckyItemApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor,
			new EmptyServerCommunicator(ServerType.LuckyItem))
		{
			// All three addresses put the request in the query string and are marked as expecting
			// null data.
			_postSwitchAddress = CreateAddressPostWithQueryString(_postSwitchMethod).WithExpectNullData();
			_postClaimAddress = CreateAddressPostWithQueryString(_postClaimMethod).WithExpectNullData();
			_postCardsAddress = CreateAddressPostWithQueryString(_postCardsMethod).WithExpectNullData();
		}

		public Task<LuckyItemConfigResponse> PostSwitchAsync(string id)
		{
			return RequestConveyor.MakeRequestAsync<LuckyItemConfigResponse>(
				_postSwitchAddress,
				() => new SwitchClickedRequest().With(r => r.magicalItemId = id));
		}

		public Task PostClaimAsync(string id)
		{
			// The reply is requested as object and returned as a plain Task, so callers only learn
			// whether the claim completed or threw.
			return RequestConveyor.MakeRequestAsync<object>(_postClaimAddress,
				() => new SwitchClickedRequest {magicalItemId = id});
		}

		public Task<LuckyItemConfigResponse> GetCardsAsync(string id)
		{
			return RequestConveyor.MakeRequestAsync<LuckyItemConfigResponse>(_postCardsAddress,
				() => new SwitchClickedRequest {magicalItemId = id});
		}
	}
}
