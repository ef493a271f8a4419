/*
 * Builds the same batched POST and event-stream GET against the PHP asset endpoint, but takes
 * MachineConfig items instead of sub-game records. Machine configs are filtered, ordered and
 * mapped to request DTOs, then split into batches of 100. The batches are posted concurrently and
 * their results concatenated in batch order. Every query string is built from the shared device
 * info, and only resource_type changes between the two calls.
 */
using ApiCommunication.Network;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.LobbyService.Games;
using Slots.Common.API.RequestConveyor;
using Slots.Common.DeviceInfo;
using Slots.Common.Network;
using Slots.Common.RemoteResource.Machines.Model;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Slots.Common.API
{
	public class AssetsPhpApiV2 : ApiBase
	{
		private readonly IRequestConveyorWithAnalytics _requestConveyor;

		private readonly ILantavexDeviceInfo _deviceInfo;

		private readonly string _assetsAddress;

		private const int ChunkSize = 100;

		private const string MachinesResType = "VideoSlots";

		private const string EventStreamResType = "es_config_v2";

		public AssetsPhpApiV2(IRequestConveyorWithAnalytics requestConveyor, ILantavexDeviceInfo deviceInfo)
			: base(new EmptyServerCommunicator(ServerType.AssetsPhp))
		{
			_requestConveyor = requestConveyor;
			_deviceInfo = deviceInfo;
			_assetsAddress = "php/getAssetsBatchURL.php";
		}

		public async Task<IList<GameResponseDto>> GetMachinesUrlAsync(IEnumerable<MachineConfig> machineConfigs)
		{
			List<Task<IList<GameResponseDto>>> list = new List<Task<IList<GameResponseDto>>>();
			// Batches of 100: 230 eligible configs give three concurrent POSTs of 100, 100 and 30.
			// An empty input sends nothing and returns an empty list.
			foreach (IEnumerable<GameRequestDto> chunk in GetMachinesRequest(machineConfigs).Chunk(100))
			{
				// Each closure holds its own batch, which JsonConvert.SerializeObject sends as a
				// JSON body.
				list.Add(_requestConveyor.MakeRequestAsync<IList<GameResponseDto>>(CreateAddressPost(_assetsAddress + "?" + GetAssetsBatchUrl("VideoSlots")), () => chunk, JsonConvert.SerializeObject, "application/json"));
			}
			// One failing batch makes the whole await throw, and the other batches' results are
			// then not returned.
			return (await Task.WhenAll(list).ConfigureAwait(continueOnCapturedContext: false)).SelectMany((IList<GameResponseDto> x) => x).ToList();
		}

		public async Task<string> GetEventStreamConfig()
		{
			// The JObject reply is converted back into a JSON string instead of being returned as
			// an object.
			return JsonConvert.SerializeObject(await _requestConveyor.MakeRequestAsync<JObject>(CreateAddressGet(_assetsAddress + "?" + GetAssetsBatchUrl("es_config_v2")), () => new object(), null, "application/x-www-form-urlencoded").ConfigureAwait(continueOnCapturedContext: false));
		}

		private IList<GameRequestDto> GetMachinesRequest(IEnumerable<MachineConfig> machineConfigs)
		{
			// A config is kept when IsComingSoon() is false or Dev is set, and Shareable is false.
			// Featured values sort descending, then Level ascending. All three version fields are
			// set to MinAppVersion.
			return machineConfigs.Where((MachineConfig m) => (!m.IsComingSoon() || m.Dev) && !m.Shareable).OrderByDescending((MachineConfig m) => m.Featured).ThenBy((MachineConfig m) => m.Level)
				.Select((MachineConfig m) => new GameRequestDto
				{
					resource_name = m.GetResourceName(),
					ver = m.MinAppVersion,
					min_version = m.MinAppVersion,
					max_version = m.MinAppVersion
				})
				.ToList();
		}

		private string GetAssetsBatchUrl(string resourceType)
		{
			int width = _deviceInfo.ResourcesSize.Width;
			int height = _deviceInfo.ResourcesSize.Height;
			// Gives, for example,
			// "device=tablet&screen_resolution=2048x1536&resource_type=es_config_v2&lang=eng&app_version="
			// followed by the application version, with the device type lowercased.
			return string.Format("device={0}&screen_resolution={1}x{2}&resource_type={3}&lang=eng&app_version={4}", _deviceInfo.ResourcesDeviceType.ToString().ToLowerInvariant(), width, height, resourceType, _deviceInfo.ApplicationVersion);
		}
	}
}
