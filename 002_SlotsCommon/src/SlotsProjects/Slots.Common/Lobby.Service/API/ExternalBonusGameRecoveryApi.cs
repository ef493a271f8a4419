/*
 * Makes one session-checked GET to the external bonus game recovery server, asking which bonus
 * game types can be recovered. The address is built once in the constructor and reused for every
 * call, and each call sends an empty object as the request body.
 */
using Slots.Common.API.Abstract;
using Slots.Common.API.Model.ExternalBonusGame;
using Slots.Common.Network;
using Slots.Common.API.Infra.Communicators;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.RequestConveyor;
using Slots.Common.API.Model;

namespace Slots.Common.API
{
  public class ExternalBonusGameRecoveryApi : ApiBaseWithSessionCheck, IExternalBonusGameRecoveryApi
  {
    private readonly RpcAddress _recoverableTypesAddress;

    public ExternalBonusGameRecoveryApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new BaseServerCommunicator(ServerType.ExternalBonusGameRecovery))
    {
      _recoverableTypesAddress = CreateAddressGet("recoverableTypes");
    }

    public Task<BonusGameRecoveryResponse> GetRecoverableTypesAsync()
    {
      return RequestConveyor.MakeRequestAsync<BonusGameRecoveryResponse>(_recoverableTypesAddress, () => new object());
    }
  }
}
