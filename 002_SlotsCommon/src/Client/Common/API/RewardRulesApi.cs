/*
 * Requests reward rule data for a rule type. Addresses are built on each call rather than stored,
 * because the route begins with the type: RewardRulesType.String() followed by "/" and the method
 * name. Every call is a GET through the session-checking conveyor with URL-encoded data. The
 * overloads differ only in the request object sent: empty, with a machineId, with a ruleId and
 * machineId, or with a master package name.
 */
using System.Threading.Tasks;
using Core.Http;
using Monosyne.Ext;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.RewardRules;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Slots.Common.API.Model.Collectibles;

namespace Slots.Common.API
{
	public class RewardRulesApi : ApiBaseWithSessionCheck, IRewardRulesApi
	{
		public RewardRulesApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.RewardRules))
		{
		}

		/// <summary>
		/// Without a machine id an empty object is sent, so the request carries no machine filter.
		/// </summary>
		public Task<RewardRulesResponse> GetRewardsAsync(RewardRulesType type)
		{
			return RequestConveyor
				.MakeRequestAsync<RewardRulesResponse>(CreateAddressGet(type, "spinInfo"), () => new object(),
					contentType: ContentTypeProvider.UrlEncoded);
		}

		public Task<RewardRulesResponse> GetRewardsAsync(RewardRulesType type, int machineId)
		{
			return RequestConveyor
				.MakeRequestAsync<RewardRulesResponse>(CreateAddressGet(type, "spinInfo"),
					() => new SpinInfoRequest().SideEffect(x => x.machineId = machineId), contentType: ContentTypeProvider.UrlEncoded);
		}

		/// <summary>
		/// The route is always built from RewardRulesType.Bundles, whatever type other callers use,
		/// and ruleId picks the rule within it.
		/// </summary>
		public Task<RewardRulesResponse> GetRewardsOfBundleTypeAsync(int ruleId, int machineId)
		{
			return RequestConveyor
				.MakeRequestAsync<RewardRulesResponse>(CreateAddressGet(RewardRulesType.Bundles, "spinInfo"),
					() => new BundlesSpinInfoRequest().SideEffect(x =>
					{
						x.ruleId = ruleId;
						x.machineId = machineId;
					}), contentType: ContentTypeProvider.UrlEncoded);
		}

		public Task<RewardedMachinesResponse> GetRewardedMachinesAsync(RewardRulesType type, string packageType)
		{
			return RequestConveyor
				.MakeRequestAsync<RewardedMachinesResponse>(CreateAddressGet(type, "spin/packages"), () => new RewardedMachinesRequest()
					.SideEffect(x => x.masterpackage = packageType), contentType: ContentTypeProvider.UrlEncoded);
		}

		/// <summary>
		/// For example, the method name "spin/packages" produces the route type.String() +
		/// "/spin/packages".
		/// </summary>
		private ApiCommunication.Network.RpcAddress CreateAddressGet(RewardRulesType type, string methodName)
		{
			return CreateAddressGet(type.String() + "/" + methodName);
		}
	}
}
