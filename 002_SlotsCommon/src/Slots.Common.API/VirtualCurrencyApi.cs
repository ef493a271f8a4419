/*
 * Fetches virtual currency balances for the requested currency types with a GET. Its currencyIds
 * field lists the numeric enum values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.VirtualCurrency;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
	public class VirtualCurrencyApi : ApiBaseWithSessionCheck, IVirtualCurrencyApi
	{
		private readonly RpcAddress _balancesAddress;

		public VirtualCurrencyApi(IRequestConveyorWithSessionCheck requestConveyor)
			: base(requestConveyor, new EmptyServerCommunicator(ServerType.VirtualCurrency))
		{
			_balancesAddress = CreateAddressGet("balances");
		}

		public Task<IEnumerable<VirtualBalanceResponse>> GetBalancesAsync(params VirtualCurrencyType[] currencies)
		{
			// The ids are computed before the conveyor invokes the body factory, e.g. types with
			// values 1 and 4 become "1,4". An empty or omitted params array gives an empty string.
			var currencyIds = currencies.Select(b => (int)b).ToArray();
			return RequestConveyor.MakeRequestAsync<IEnumerable<VirtualBalanceResponse>>(_balancesAddress,
				() =>
				{
					return new VirtualBalanceRequest
					{
						currencyIds = string.Join(",", currencyIds)
					};
				}, contentType: ContentTypeProvider.UrlEncoded);
		}
	}
}
