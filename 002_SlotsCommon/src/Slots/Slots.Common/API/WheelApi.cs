/*
 * Drives the wheel feature on the Wheel server: reading user state, loading one or several wheel
 * settings, spinning and collecting. Spin and collect copy the user id and session id from the
 * game session into their bodies at call time. Spin serializes its body as JSON, while collect
 * uses a POST-with-query-string address and form-urlencoded content.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Http;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Wheel;
using Slots.Common.Network;

namespace Slots.Common.API;

public class WheelApi : ApiBaseWithSessionCheck, IWheelApi
{
    private readonly IGameSession _gameSession;

    private readonly RpcAddress _stateAddress;

    private readonly RpcAddress _spinAddress;

    private readonly RpcAddress _collectAddress;

    private readonly RpcAddress _wheelsAddress;

    /// <summary>
    /// Template for a single wheel: wheelId 9 gives wheel/setting/9, an address built per call
    /// beside the shared wheel/setting address used for batches.
    /// </summary>
    private readonly string _wheelMethod = "wheel/setting/{0}";

    public WheelApi(
        IGameSession gameSession,
        RequestConveyor.IRequestConveyorWithSessionCheck requestConveyor
    ) : base(requestConveyor, new EmptyServerCommunicator(ServerType.Wheel))
    {
        _gameSession = gameSession;
        _stateAddress = CreateAddressGet("user");
        _spinAddress = CreateAddressPost("wheel/spin");
        _collectAddress = CreateAddressPostWithQueryString("wheel/collect");
        _wheelsAddress = CreateAddressGet("wheel/setting");
    }

    public Task<WheelStateResponse> GetUserStateAsync()
    {
        return RequestConveyor.
            MakeRequestAsync<WheelStateResponse>(_stateAddress, () => new(), contentType: ApiFormat.FormUrlEncodedX);
    }

    public Task<WheelStateResponseWheel> GetWheelAsync(long wheelId)
    {
        string method = string.Format(_wheelMethod, wheelId);
        var requestAddress = CreateAddressGet(method);

        return RequestConveyor.MakeRequestAsync<WheelStateResponseWheel>(requestAddress,
            () => new(),
            contentType: ApiFormat.FormUrlEncodedX);
    }

    public Task<IList<WheelStateResponseWheel>> GetWheelsAsync(IEnumerable<long> wheelIds)
    {
        // Ids are comma-joined into the wheelIds field, so [1, 2, 3] becomes 1,2,3, and an empty
        // sequence sends an empty string.
        return RequestConveyor.MakeRequestAsync<IList<WheelStateResponseWheel>>(_wheelsAddress,
            () => new WheelsBatchRequest { wheelIds = string.Join(",", wheelIds) },
            contentType: ApiFormat.FormUrlEncodedX);
    }

    public Task<WheelSpinResponse> SpinAsync(long wheelId)
    {
        return RequestConveyor.MakeRequestAsync<WheelSpinResponse>(_spinAddress,
            () => new WheelSpinRequest
            {
                wheelId = wheelId,
                userId = _gameSession.SessionInfo.userDbId.ToString(),
                sessionId = _gameSession.SessionInfo.sessionId
            },
            JsonConvert.SerializeObject);
    }

    public Task<WheelCollectResponse> CollectAsync(long wheelId)
    {
        return RequestConveyor.MakeRequestAsync<WheelCollectResponse>(_collectAddress,
            () => new WheelCollectRequest
            {
                winnerWheelId = wheelId,
                userId = _gameSession.SessionInfo.userDbId.ToString(),
                sessionId = _gameSession.SessionInfo.sessionId
            },
            contentType: ApiFormat.FormUrlEncodedX);
    }
}
