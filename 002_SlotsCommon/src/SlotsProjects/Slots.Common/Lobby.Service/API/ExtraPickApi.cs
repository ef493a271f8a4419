/*
 * Fetches the extra pick balance for one game through the session-checking conveyor. The GET
 * address is built once in the constructor, so each call only changes the request object that
 * carries the game name.
 */
using Slots.Common.API.Abstract;
using Slots.Common.API.Model.ExtraPick;
using Slots.Common.Network;
using Slots.Common.API.Infra.Communicators;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.RequestConveyor;
using Slots.Common.API.Model;

namespace Slots.Common.API
{
  public class ExtraPickApi : ApiBaseWithSessionCheck, IExtraPickApi
  {
    private readonly RpcAddress _balanceAddress;

    public ExtraPickApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.ExtraPick))
    {
      _balanceAddress = CreateAddressGet("balance");
    }
    
    public Task<ExtraPickBalanceResponse> GetBalanceAsync(string game)
    {
      return RequestConveyor.MakeRequestAsync<ExtraPickBalanceResponse>(_balanceAddress, () => new ExtraPickBalanceRequest() { game = game });
    }
  }
}
