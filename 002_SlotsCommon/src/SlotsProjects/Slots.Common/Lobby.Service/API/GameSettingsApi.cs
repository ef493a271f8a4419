/*
 * Looks up game settings by name from the game service. Unlike most of its neighbours, it derives
 * from ApiBase and sends requests through an IRequestConveyorWithAnalytics held in its own field,
 * not through a session-checking conveyor. The GET address "settings/byName" is built once.
 */
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.GameSettings;
using Slots.Common.Network;
using Slots.Common.API.RequestConveyor;
using System.Threading.Tasks;

namespace Slots.Common.API
{
  public class GameSettingsApi : ApiBase, IGameSettingsApi
  {
    private const string RelativeAddressGameSettings = "settings";

    private readonly IRequestConveyorWithAnalytics _requestConveyor;
    private readonly RpcAddress _gameSettingsByNameAddress;

    public GameSettingsApi(IRequestConveyorWithAnalytics requestConveyor) : base(new BaseServerCommunicator(ServerType.GameService))
    {
      _requestConveyor = requestConveyor;
      _gameSettingsByNameAddress = CreateAddressGet($"{RelativeAddressGameSettings}/byName");
    }

    public Task<GameSettingsResponse> GetGameSettingsByNameAsync(params string[] names)
    {
      // The names are joined with commas into one setting field, so ("a", "b") becomes "a,b".
      // Calling with no arguments gives an empty array, which produces an empty string.
      return _requestConveyor.MakeRequestAsync<GameSettingsResponse>(_gameSettingsByNameAddress, () => new GameSettingsRequest { setting = string.Join(",", names) });
    }
  }
}
