/*
 * Fetches the user statistics from the fixed route public/user/statistics with a single GET
 * through the session-checking conveyor, sending an empty URL-encoded request and returning the
 * reply unchanged.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Statistics;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
	public class RuleStatisticsApi : ApiBaseWithSessionCheck, IRuleStatisticsApi
	{
		private readonly string _statisticsEndPoint = "public/user/statistics";
		private readonly RpcAddress _statisticsRpc;

		public RuleStatisticsApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.RuleStatisticsApi))
		{
			_statisticsRpc = CreateAddressGet(_statisticsEndPoint);
		}

		public async Task<UserStatisticsResponse> GetUserStatisticsAsync()
		{
			var result = await RequestConveyor.MakeRequestAsync<UserStatisticsResponse>(_statisticsRpc, () => new object(), contentType: ContentTypeProvider.UrlEncoded);
			return result;
		}
	}
}
