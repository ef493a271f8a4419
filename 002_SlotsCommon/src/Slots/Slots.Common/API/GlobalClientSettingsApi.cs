/*
 * Downloads the GlobalClientSettings.json document and deserializes it into
 * GlobalClientSettingsDto. It derives from plain ApiBase and keeps its own analytics-capable
 * request conveyor instead of a session-checking one.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.GlobalClientSettings;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API;

public class GlobalClientSettingsApi : ApiBase
{
    private readonly IRequestConveyorWithAnalytics _requestConveyor;
    private readonly RpcAddress _settingsAddress;

    public GlobalClientSettingsApi(IRequestConveyorWithAnalytics requestConveyor) : base(new EmptyServerCommunicator(ServerType.GlobalClientSettings))
    {
        _requestConveyor = requestConveyor;
        // The address is flagged with WithNoCache before it is stored, so every GetSettingsAsync
        // call uses that flagged address.
        _settingsAddress = CreateAddressGet("GlobalClientSettings.json").WithNoCache();
    }

    public async Task<GlobalClientSettingsDto> GetSettingsAsync()
    {
        return await _requestConveyor.MakeRequestAsync<GlobalClientSettingsDto>(_settingsAddress, () => new(),
            contentType: ApiFormat.FormUrlEncodedX);
    }
}
