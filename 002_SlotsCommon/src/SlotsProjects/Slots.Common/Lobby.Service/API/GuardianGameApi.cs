/*
 * Wraps the guardian game server's per-game-type progress, state and spin requests, all through
 * the session-checking conveyor with an empty body. Addresses are assembled on every call by
 * concatenating the game type with fixed path fragments. For that reason no address is cached.
 */
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.GuardianGame;
using Slots.Common.Network;
using Slots.Common.API.RequestConveyor;
using System.Threading.Tasks;
using Slots.Common.API.Model;


namespace Slots.Common.API
{
  public class GuardianGameApi : ApiBaseWithSessionCheck
  {
    /// <summary>
    /// The fragments carry their own slashes. For type "t" they produce "t/progress/",
    /// "game/t/state/" and "t/spin", so changing a slash in a fragment changes every resulting
    /// path.
    /// </summary>
    private const string RelativeAddressProgress = "/progress/";
    private const string RelativeAddressMonsterGame = "game/";
    private const string RelativeAddressState = "/state/";
    private const string RelativeAddressSpin = "/spin";

    public GuardianGameApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.GuardianGame))
    {
    }

    public Task<GuardianGameProgressResponse> GetProgressMonsterMiniGame(string gameType)
    {
      return RequestConveyor.MakeRequestAsync<GuardianGameProgressResponse>(CreateAddressGet(gameType + RelativeAddressProgress), () => new object());
    }

    public Task<GuardianGameStateResponse> GetMonsterMiniGameState(string gameType)
    {
      return RequestConveyor.MakeRequestAsync<GuardianGameStateResponse>(CreateAddressGet(RelativeAddressMonsterGame + gameType + RelativeAddressState), () => new object());
    }

    public Task<GuardianGameSpinResponse> ShotMonsterMiniGame(string gameType)
    {
      return RequestConveyor.MakeRequestAsync<GuardianGameSpinResponse>(CreateAddressPost(gameType + RelativeAddressSpin), () => new object());
    }
  }
}
