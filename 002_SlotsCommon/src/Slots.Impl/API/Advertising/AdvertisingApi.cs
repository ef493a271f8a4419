/*
 * Calls the advertising service to read ad info and reward config, create an ad transaction and
 * grant its reward. GET addresses are built once in the constructor and sent with form-encoded
 * bodies. The two POST addresses are created lazily on first use and sent as JSON through
 * JsonConvert. The transaction key from CreateAdvertisingTransactionAsync is the key later passed
 * to the reward config and grant calls. Every request casts the conveyor to
 * IRequestConveyorWithAnalytics, so it must implement that interface.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Advertising;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

// ReSharper disable InconsistentNaming

namespace Slots.Common.API
{
	public class AdvertisingApi : ApiBaseWithSessionCheck, IAdvertisingApi
	{
		private readonly RpcAddress _getAdvertisingInfoAddress;
		private readonly RpcAddress _getAdvertisingRewardConfigAddress;
		
		/// <summary>
		/// Not readonly, because these two addresses are assigned on demand inside the methods
		/// rather than in the constructor.
		/// </summary>
		private RpcAddress _createTransactionAddress;
		private RpcAddress _grantAdvertisingRewardAddress;

		public AdvertisingApi(IRequestConveyorWithSessionCheck requestConveyor)
			: base(requestConveyor, new EmptyServerCommunicator(ServerType.AdvertisingService))
		{
			_getAdvertisingInfoAddress = CreateAddressGet("v2/info");
			_getAdvertisingRewardConfigAddress = CreateAddressGet("v2/transaction/reward/config");
		}

		public Task<AdvertisingInfoResponse> GetAdvertisingInfoAsync()
		{
			// The request body is an empty object, so only the address and session checks shape
			// this call.
			return ((IRequestConveyorWithAnalytics)RequestConveyor).MakeRequestAsync<AdvertisingInfoResponse>(_getAdvertisingInfoAddress,
				() => new object(), contentType: "application/x-www-form-urlencoded");
		}

		public Task<AdvertisingTransactionResponse> CreateAdvertisingTransactionAsync(string transactionKey, string placement, string adManager, bool respin = false)
		{
			// A null field fails this comparison through the null-conditional, so the first call
			// creates the address. Later calls reuse it while its method string still matches.
			if (_createTransactionAddress?.RpcMethod != "v2/transaction")
				_createTransactionAddress = CreateAddressPost("v2/transaction");
			
			return ((IRequestConveyorWithAnalytics)RequestConveyor).MakeRequestAsync<AdvertisingTransactionResponse>(_createTransactionAddress,
				() => new AdvertisingTransactionRequest(placement, transactionKey, adManager, respin), JsonConvert.SerializeObject, "application/json");
		}

		public Task<AdvertisingRewardConfigResponse> GetAdvertisingRewardConfigAsync(string transactionKey)
		{
			return ((IRequestConveyorWithAnalytics)RequestConveyor).MakeRequestAsync<AdvertisingRewardConfigResponse>(_getAdvertisingRewardConfigAddress,
				() => new AdvertisingRewardConfigRequest()
				{
					tranKey = transactionKey,
				}, contentType: "application/x-www-form-urlencoded");
		}

		public Task<object> TryGrantAdvertisingRewardAsync(string transactionKey)
		{
			if (_grantAdvertisingRewardAddress?.RpcMethod != "v2/transaction/reward/grant")
				_grantAdvertisingRewardAddress = CreateAddressPost("v2/transaction/reward/grant");
			
			// The address returned by WithExpectNullData replaces the field. The response is
			// therefore typed as plain object.
			_grantAdvertisingRewardAddress = _grantAdvertisingRewardAddress.WithExpectNullData();
			
			return ((IRequestConveyorWithAnalytics)RequestConveyor).MakeRequestAsync<object>(_grantAdvertisingRewardAddress,
				() => new AdvertisingGrantRewardRequest()
				{
					tranKey = transactionKey,
				}, JsonConvert.SerializeObject, "application/json");
		}
	}
}
