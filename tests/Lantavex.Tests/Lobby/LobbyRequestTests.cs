using System.Linq;
using Servers;
using Slots.Common.API;
using Xunit;
using Autofac;

namespace Lantavex.Tests.Lobby
{
    // A lobby request (GameSettingsApi) goes out through the game's request conveyor (RequestConveyorWithAnalytics,
    // ApiCommunication's conveyor and request manager, RequestUriResolver) to the lobby server's stand-in, and the
    // answer comes back.
    public class LobbyRequestTests
    {
        [Fact]
        public void GameSettingsRequestIsAnsweredByTheLobbyServer()
        {
            using var server = RunningGame.StartServers();

            RunningGame.WhileResumed(container =>
            {
                var response = container.Resolve<IGameSettingsApi>().GetGameSettingsByNameAsync("pet_open_level", "quest_open_level")
                    .GetAwaiter().GetResult();

                Assert.NotNull(response);
                var request = server.Requests.Single(r => r.Path.EndsWith("/casino/settings/byName"));
                Assert.Equal("GET", request.Method);
                Assert.Contains("setting=pet_open_level%2Cquest_open_level", request.Query);
            });
        }
    }
}
