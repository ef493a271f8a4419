/*
 * Maps a cheat kind to the value sent with a request. Two kinds read the current game session's
 * cheat value, and any other kind yields null.
 */
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.API.CheatValueProvider {

public class CheatValueProvider : ICheatValueProvider
{
    private readonly IGameSession _gameSession;

    public CheatValueProvider(IGameSession gameSession)
    {
        _gameSession = gameSession;
    }

    public string GetCheatValue(ApiRequest.Cheat cheat)
    {
        switch (cheat)
        {
            case ApiRequest.Cheat.CheatConfigFromDevice:
            case ApiRequest.Cheat.ReplicationCheat:
                return _gameSession.CheatValue;
            default:
                return null;
        }
    }
}
}
