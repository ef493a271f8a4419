/*
 * Asks the GDPR server to forget the current user, using a POST address created with the
 * query-string variant. The user id is read from the game session inside the body factory. It
 * therefore reflects the session at the moment the conveyor builds the body, not at construction.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Newtonsoft.Json;
using Slots.Common.Network;
using Slots.Common.API.RequestConveyor;
using Slots.Common.API.Model;


namespace Slots.Common.API
{
  public class GdprApi : ApiBaseWithSessionCheck
  {
    private readonly IGameSession _gameSession;
    private readonly RpcAddress _removeUserAddress;

    public GdprApi(IGameSession gameSession, IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.Gdpr))
    {
      _gameSession = gameSession;
      _removeUserAddress = CreateAddressPostWithQueryString("user/forgetUser");
    }

    public Task<object> RemoveUserAsync()
    {
      return RequestConveyor.MakeRequestAsync<object>(_removeUserAddress, () =>
        new RemoveUserRequest
        {
          userId = _gameSession.SessionInfo.userDbId.ToString()
        });
    }
  }

  /// <summary>
  /// Request body for the forget call; it carries the session's userDbId converted to a string.
  /// </summary>
  internal class RemoveUserRequest
  {
    public string userId;
  }
}
