/*
 * Drives the Vegas Heist game on its server: reading progress, making a pick, reading the safe and
 * finishing the game. All four addresses are built once: progress and safe are GETs, and pick and
 * finish are POSTs. Each call sends an empty body, passes null in the positional slot before the
 * content type, and spells the content type out as the literal form-urlencoded string.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.VegasHeist;
using Slots.Common.Network;

namespace Slots.Common.API;

public class VegasHeistApi : ApiBaseWithSessionCheck, IVegasHeistApi
{
    private readonly RpcAddress _progressAddress;
    private readonly RpcAddress _pickAddress;
    private readonly RpcAddress _safeAddress;
    private readonly RpcAddress _finishAddress;

    public VegasHeistApi(RequestConveyor.IRequestConveyorWithSessionCheck requestConveyor) : base(
        requestConveyor, new EmptyServerCommunicator(ServerType.VegasHeist))
    {
        _progressAddress = CreateAddressGet("progress");
        _pickAddress = CreateAddressPost("pick");
        _safeAddress = CreateAddressGet("safe");
        _finishAddress = CreateAddressPost("finish");
    }

    public Task<VegasHeistProgressResponse> GetVegasHeistProgressAsync()
    {
        return RequestConveyor.MakeRequestAsync<VegasHeistProgressResponse>(_progressAddress, () => new(), null,
            "application/x-www-form-urlencoded");
    }

    public Task<VegasHeistPickResponse> GetVegasHeistPickAsync()
    {
        return RequestConveyor.MakeRequestAsync<VegasHeistPickResponse>(_pickAddress, () => new(), null,
            "application/x-www-form-urlencoded");
    }

    public Task<VegasHeistSafeResponse> GetVegasHeistSafeAsync()
    {
        return RequestConveyor.MakeRequestAsync<VegasHeistSafeResponse>(_safeAddress, () => new(), null,
            "application/x-www-form-urlencoded");
    }

    /// <summary>
    /// The finish response is deserialized as a plain object, so callers get no typed result.
    /// </summary>
    public Task<object> FinishVegasHeistGameAsync()
    {
        return RequestConveyor.MakeRequestAsync<object>(_finishAddress, () => new(), null,
            "application/x-www-form-urlencoded");
    }
}
