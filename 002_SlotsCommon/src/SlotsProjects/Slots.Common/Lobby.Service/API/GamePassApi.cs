/*
 * Reads the current user's game pass state for a game and version from the GamePass server. It
 * uses a session-checked GET whose address is built once in the constructor.
 */
using System.Net.Http;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using ApiCommunication.Network;
using System.Threading.Tasks;
using Slots.Common.API.Model.GamePass;
using Slots.Common.Network;
using Slots.Common.API.RequestConveyor;
using Slots.Common.API.Model;


namespace Slots.Common.API
{
  public class GamePassApi : ApiBaseWithSessionCheck, IGamePassApi
  {
    private const string RelativeAddressUserState = "user";
    private readonly RpcAddress _userState;

    public GamePassApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.GamePass))
    {
      _userState = CreateAddressGet(RelativeAddressUserState);
    }

    public Task<GamePassUserStateResponse> GetUserState(string gameId, string version)
    {
      // Both arguments go in the request object rather than the path. That is why a single cached
      // address serves every game and version.
      return RequestConveyor.MakeRequestAsync<GamePassUserStateResponse>(_userState, () => new GamePassUserStateRequest() {gameId = gameId, version = version});
    }
  }
}
