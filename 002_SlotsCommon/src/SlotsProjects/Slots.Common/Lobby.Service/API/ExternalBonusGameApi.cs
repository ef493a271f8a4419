/*
 * Wraps three session-checked calls to the external bonus game server: fetching the description of
 * a game type, previewing one game by its uid, and submitting the item the player picked. Each
 * method builds a fresh RpcAddress because the identifier is part of the path. The body factory
 * returns an empty object, and the request conveyor returns the typed response task.
 */
using System.Threading.Tasks;
using Core.Http;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using ApiCommunication.Network;
using Slots.Common.API.Model.ExternalBonusGame;
using Slots.Common.Network;
using Slots.Common.API.RequestConveyor;
using Slots.Common.API.Model;


namespace Slots.Common.API
{
  public class ExternalBonusGameApi : ApiBaseWithSessionCheck, IExternalBonusGameApi
  {
    /// <summary>
    /// Shared path prefix for all three calls. For example, uid "abc" gives "game/preview/abc" and
    /// game type "t" gives "game/t".
    /// </summary>
    private const string BasePath = "game";

    public ExternalBonusGameApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new BaseServerCommunicator(ServerType.ExternalBonusGame))
    {

    }
    
    public Task<BonusGameDescriptionResponse> GetBonusGameInfoAsync(string gameType)
    {
      var address = new RpcAddress(ServerCommunicator, $"{BasePath}/{gameType}", RequestPlacement.Header, HttpMethod.Get);

      return RequestConveyor.MakeRequestAsync<BonusGameDescriptionResponse>(address, () => new object());
    }

    public Task<BonusGamePreviewResponse> GetGamePreviewAsync(string gameUid)
    {
      var address = new RpcAddress(ServerCommunicator, $"{BasePath}/preview/{gameUid}", RequestPlacement.Header, HttpMethod.Get);

      return RequestConveyor.MakeRequestAsync<BonusGamePreviewResponse>(address, () => new object());
    }

    public Task<BonusGamePlayResponse> PlayBonusGameAsync(string gameUid, int pickedItemId)
    {
      // The picked item id is placed in the path rather than in the body. For example, uid "u1"
      // and pick 3 give "game/play/u1/3".
      var address = new RpcAddress(ServerCommunicator, $"{BasePath}/play/{gameUid}/{pickedItemId}", RequestPlacement.Header, HttpMethod.Post);

      return RequestConveyor.MakeRequestAsync<BonusGamePlayResponse>(address, () => new object());
    }
  }
}
