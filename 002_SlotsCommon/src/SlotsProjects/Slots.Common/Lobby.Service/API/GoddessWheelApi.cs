/*
 * Calls the goddess wheel server to read the wheel status, read the wheel configuration, and post
 * a spin. All three addresses are created once in the constructor, and every call sends an empty
 * object. These methods keep no state of their own between calls, so any required order between
 * them is not enforced here.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.GoddessWheel;
using Slots.Common.Network;
using Slots.Common.API.RequestConveyor;
using Slots.Common.API.Model;


namespace Slots.Common.API
{
  public class GoddessWheelApi : ApiBaseWithSessionCheck, IGoddessWheelApi
  {
    private readonly RpcAddress _statusAddress;
    private readonly RpcAddress _wheelConfigAddress;
    private readonly RpcAddress _spinAddress;

    public GoddessWheelApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.GoddessWheel))
    {
      _statusAddress = CreateAddressGet("state");
      _wheelConfigAddress = CreateAddressGet("wheel");
      _spinAddress = CreateAddressPost("spin");
    }

    public Task<WheelStatusResponse> GetStatusAsync()
    {
      return RequestConveyor.MakeRequestAsync<WheelStatusResponse>(_statusAddress, () => new object());
    }

    public Task<WheelConfigurationResponse> GetWheelConfigurationAsync()
    {
      return RequestConveyor.MakeRequestAsync<WheelConfigurationResponse>(_wheelConfigAddress, () => new object());
    }

    /// <summary>
    /// Each call posts a new spin request, so calling it twice sends two spin requests.
    /// </summary>
    public Task<WheelSpinResponse> SnipAsync()
    {
      return RequestConveyor.MakeRequestAsync<WheelSpinResponse>(_spinAddress, () => new object());
    }
  }
}
