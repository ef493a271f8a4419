/*
 * Reads cloud user settings as a name-to-value dictionary and writes single settings as JSON. The
 * GET address is built once. The POST address is created lazily on the first write and reused
 * while its method still equals "settings". The single-name read wraps the batch read and returns
 * null for empty or unexpected results.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Monosyne.Ext;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.CloudUserSettings;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
	public class UserSettingsApi : ApiBaseWithSessionCheck, IUserSettingsApi
	{
		private const string SettingAddress = "settings";

		private readonly RpcAddress _getSettingsInfoAddress;

		private RpcAddress _postSettingsInfoAddress;

		public UserSettingsApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.UserSettings))
		{
			_getSettingsInfoAddress = CreateAddressGet(SettingAddress);
		}

		public async Task<string> GetUserSettingsInfoAsync(string settingName)
		{
			// Puts the name in a one-element array so the batch request can be reused.
			var tempValue = await GetUserSettingsInfoAsync(new[]
			{
				settingName
			});

			//In case no values returned null
			if (tempValue.IsNullOrEmpty() || tempValue.Count > 1 || tempValue[settingName] == null)
			{
				// Covers a null or empty dictionary, more than one entry, or the name mapped to
				// null.
				return null;
			}

			return tempValue[settingName];
		}

		public Task<IDictionary<string, string>> GetUserSettingsInfoAsync(string[] settingNames)
		{
			// The names are sent URL-encoded in the settingName field.
			return RequestConveyor.MakeRequestAsync<IDictionary<string, string>>(_getSettingsInfoAddress,
				() => new GetUserSettingsInfoRequest
				{
					settingName = settingNames,
				}, contentType: ContentTypeProvider.UrlEncoded);
		}

		public Task SetUserSettingInfoAsync(string settingName, string value)
		{
			// On the first call the field is null, so the null-conditional gives null, which
			// differs from "settings", and the address is created. Later calls reuse it.
			_postSettingsInfoAddress = _postSettingsInfoAddress?.RpcMethod != SettingAddress
				? CreateAddressPost(SettingAddress)
				: _postSettingsInfoAddress;

			// The body is a one-entry dictionary, e.g. ("sound", "on") serializes to
			// {"sound":"on"}.
			return RequestConveyor.MakeRequestAsync<object>(_postSettingsInfoAddress.WithExpectNullData(),
				() => new Dictionary<string, object>
				{
					[settingName] = value
				},
				JsonConvert.SerializeObject,
				ContentTypeProvider.Json);
		}
	}
}
