/*
 * Talks to the always-win-machine service through the session-checking conveyor. The settings,
 * machine and tutorial addresses are fixed and built once. Addresses that embed a machine id are
 * built on each call. Apart from GetMachine, every request sends an empty object payload.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
	public class AwmServiceApi : ApiBaseWithSessionCheck, IAwmServiceApi
	{
		private readonly RpcAddress _getSettingsAddress;

		private readonly RpcAddress _getMachineAddress;

		private readonly RpcAddress _tutorialStoryInfoAddress;

		public AwmServiceApi(IRequestConveyorWithSessionCheck requestConveyor)
			: base(requestConveyor, new BaseServerCommunicator(ServerType.AlwaysWinMachine))
		{
			_getSettingsAddress = CreateAddressGet("settings");
			_getMachineAddress = CreateAddressGet("machine");
			_tutorialStoryInfoAddress = CreateAddressGet("tutorial");
		}

		public Task<AwmSettingsResponse> GetSettings()
		{
			return base.RequestConveyor.MakeRequestAsync<AwmSettingsResponse>(_getSettingsAddress, () => new object());
		}

		public Task<AlwaysWinMachineInfoResponse> GetMachine(int albumId)
		{
			// albumId goes in the request body as a string, not in the path.
			return base.RequestConveyor.MakeRequestAsync<AlwaysWinMachineInfoResponse>(_getMachineAddress, delegate
			{
				AlwaysWinMachineInfoRequest alwaysWinMachineInfoRequest = new AlwaysWinMachineInfoRequest();
				(alwaysWinMachineInfoRequest).albumId = albumId.ToString();
				return (alwaysWinMachineInfoRequest);
			});
		}

		public Task<AwmSpinResponse> GetAwmSpinResponse(int machineId)
		{
			// Spin is a POST built per call; for example, machineId 42 gives "machine/42/spin".
			RpcAddress address = CreateAddressPost($"machine/{machineId}/spin");
			return base.RequestConveyor.MakeRequestAsync<AwmSpinResponse>(address, () => new object());
		}

		public Task<AwmConfigurationResponse> GetAwmConfigurationResponse(int machineId)
		{
			// A GET to "machine/{id}/paytable", rebuilt for each machineId.
			RpcAddress address = CreateAddressGet($"machine/{machineId}/paytable");
			return base.RequestConveyor.MakeRequestAsync<AwmConfigurationResponse>(address, () => new object());
		}

		public Task<ServerResponseBase> ResetAwmCheat(int machineId)
		{
			// WithExpectNullData is applied here and, in this document, otherwise only on
			// BarAccumulationApi's progress address. The reply is typed as the plain
			// ServerResponseBase.
			RpcAddress address = CreateAddressPost($"cheat/machine/{machineId}/reset").WithExpectNullData();
			return base.RequestConveyor.MakeRequestAsync<ServerResponseBase>(address, () => new object());
		}

		public Task<StoryInfoResponse> GetStoryInfoResponse()
		{
			return base.RequestConveyor.MakeRequestAsync<StoryInfoResponse>(_tutorialStoryInfoAddress, () => new object());
		}
	}
}
