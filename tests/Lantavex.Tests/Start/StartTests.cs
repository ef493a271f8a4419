/*
 * Runs the game assembly through AndroidLauncher and checks the start from several sides: the
 * lifecycle order and the frames that clear the screen, deep links reaching the handler, the
 * settings and the controller, and pause events. It also checks sign-in and lobby requests against
 * a local StandInServer, the lobby's game catalog and screen, and the dynamic config's list
 * reading. Some tests read finished launch results, including private MainActivity fields read by
 * reflection. Others run a job on the game's container through RunningGame, either while the
 * activity is resumed or after the default frames.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android;
using Autofac;
using BrivaRix.Android;
using BrivaRix.Android.Common;
using Slots.Common;
using Slots.Common.API.Model.LobbyService.Games;
using Slots.Common.API.Model.Rooms;
using Slots.Common.Lobby;
using Slots.Common.Scene.Components;
using Slots.Common.StagesBase;
using Slots.Common.DeepLinks;
using Slots.Common.Events;
using Slots.Common.Utils;
using Xunit;
using ZALVETIA.Common.Bootstrapper;
using ZALVETIA.Common.DeepLinks;
using ZALVETIA.Common.UI.UserInterface.Lobby;

namespace Lantavex.Tests.Start
{
    // The start as stubs/Launcher runs it: Android's launcher drives the game assembly's application and
    // MainLauncher activity through their lifecycle, in this process (on the device the jobs' tests share).
    [Collection("Device")]
    public class StartTests
    {
        /// <summary>
        /// This is how long the frames may run before the activity reports its first screen drawn.
        /// </summary>
        private static readonly System.TimeSpan LobbyWait = System.TimeSpan.FromSeconds(20);
        /// <summary>
        /// The assembly that holds MainActivity is what the launcher searches for the application
        /// and activity to drive.
        /// </summary>
        private static readonly Assembly Game = typeof(MainActivity).Assembly;

        [Fact]
        public void StartRunsThroughTheLifecycleToOnDestroy()
        {
            // The launch uses the launcher's defaults: no deep link, the default frame count and
            // no wait for a drawn screen.
            var result = AndroidLauncher.Run(Game);

            Assert.True(result.Completed, $"stopped at {result.StoppedAt}: {result.Error}");
            Assert.Contains("MainLantavexProActivity.OnResume", result.Steps);
            Assert.Contains(AndroidLauncher.DefaultFrames + " frames", result.Steps);
            // The last recorded step must be OnDestroy, so the lifecycle ran to its end.
            Assert.Equal("MainLantavexProActivity.OnDestroy", result.Steps[result.Steps.Count - 1]);

            // The frames ran: the game (SlotsGame.OnRenderFrame) cleared the screen each frame.
            var game = ((Monosyne.Platform.Android.AndroidActivity)result.Activity).Game;
            // The flags are joined with a bitwise OR, and Equal needs exactly these three planes,
            // no more and no fewer.
            Assert.Equal(Monosyne.Graphics.ClearPlane.Color | Monosyne.Graphics.ClearPlane.Depth | Monosyne.Graphics.ClearPlane.Stencil,
                game.RenderContext.DeviceContext.ClearedPlanes);
        }

        [Fact]
        public void DeepLinkGivenToTheStartReachesTheGamesDeepLinkHandler()
        {
            const string uri = "brivarix://lobby?feature=start_test";

            // The URI is given to the launcher together with the game assembly.
            var result = AndroidLauncher.Run(Game, uri);

            Assert.True(result.Completed, $"stopped at {result.StoppedAt}: {result.Error}");
            // IntentMatched has to hold, or the link never reached the activity.
            Assert.True(result.IntentMatched);
            // The step text is the activity method, a space, and then the URI.
            Assert.Contains("MainLantavexProActivity.OnNewIntent " + uri, result.Steps);

            // The program's handler took the link as a deep link of the running game and kept it in the settings.
            var handler = (AndroidDeepLinkHandler)typeof(MainActivity)
                .GetField("DeepLinkHandler", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(result.Activity);
            // The handler comes from a private instance field read by reflection; if the field is
            // renamed, GetField returns null and the test fails with a NullReferenceException.
            Assert.Equal(uri, handler.LastLink.Link);
            Assert.Equal(DeepLinkSources.DeepLink, handler.LastLink.Source);

            // The early bootstrapper is a static field, so GetValue is given null as the instance.
            var earlyBootstrapper = (EarlyBootstrapper)typeof(MainActivity)
                .GetField("_earlyBootstrapper", BindingFlags.Static | BindingFlags.NonPublic)
                .GetValue(null);
            // The link is also kept in the early bootstrapper's settings under
            // DeepLinkHandler.LastLinkKey.
            Assert.Equal(uri, earlyBootstrapper.Settings.Get<string>(DeepLinkHandler.LastLinkKey));
        }

        [Fact]
        public void DeepLinkGivenToTheStartReachesTheDeepLinkController()
        {
            const string uri = "brivarix://lobby?feature=deep_link_controller";

            var result = AndroidLauncher.Run(Game, uri);

            Assert.True(result.Completed, $"stopped at {result.StoppedAt}: {result.Error}");

            // The late initializer started the deep-link controller, which told the game it was launched from the link.
            var earlyBootstrapper = (EarlyBootstrapper)typeof(MainActivity)
                .GetField("_earlyBootstrapper", BindingFlags.Static | BindingFlags.NonPublic)
                .GetValue(null);
            var launchedFrom = new List<string>();
            // The subscription is made after the launch finished, so the assert right after it
            // passes only if Subscribe hands earlier launches to the new subscriber at once.
            earlyBootstrapper.RootEventAggregator.LaunchedFromDeeplink.Subscribe(launchedFrom.Add);
            Assert.Contains(uri, launchedFrom);
        }

        [Fact]
        public void GamesPauseReachesThePauseResumeControllerAndTheGamesListeners()
        {
            // The listener and counter are filled during the launch and read only after Run
            // returns, once the launcher has paused the activity.
            var listener = new PauseListener();
            IPauseResumeController pauseResumeController = null;
            var rootPaused = 0;

            RunningGame.WhileResumed(container =>
            {
                // The controller is captured inside the job so its state can be read after the
                // launch.
                pauseResumeController = container.Resolve<IPauseResumeController>();
                container.Resolve<IEventAggregator>().AddListener(listener, true);
                container.Resolve<RootEventAggregator>().Paused.Subscribe(() => rootPaused++);
            });

            // The launcher paused the activity, and with it the game, after the frames; the root event aggregator
            // tells the game's pause too (its Paused listeners: the push notifications service).
            Assert.True(pauseResumeController.IsGamePaused);
            // Exactly one GamePausedEvent is expected, so a duplicate pause fails the test.
            Assert.Equal(1, listener.Paused);
            // The root aggregator's Paused must likewise fire once.
            Assert.Equal(1, rootPaused);
        }

        [Fact]
        public void GameSignsInAgainstTheServerAndAsksTheLobbysData()
        {
            // StartServers also sets StandInServer.UrlSetting to the server's address, which is
            // how the game finds it.
            using var server = RunningGame.StartServers();

            // The job runs after the default frames, which go on for up to LobbyWait until the
            // first screen is drawn.
            RunningGame.AfterFrames(LobbyWait, container =>
            {
                // The game's loading (BrivaRixGame): the sign-in flow against the user service, then the lobby's
                // requests (the user's info, the games).
                Assert.NotNull(container.Resolve<IGameSession>().SessionInfo);
            });

            // The server records each request, and EndsWith lets any base path come before the
            // checked suffix.
            Assert.Contains(server.Requests, r => r.Path.EndsWith("/user-service/login"));
            Assert.Contains(server.Requests, r => r.Path.EndsWith("/user-service/user/info"));
            Assert.Contains(server.Requests, r => r.Path.EndsWith("/user-info"));
            Assert.Contains(server.Requests, r => r.Path.EndsWith("/game-types"));
        }

        [Fact]
        public void LobbyReceivesTheGameCatalog()
        {
            using var server = RunningGame.StartServers();
            GameInfoData gamesInfo = null;

            RunningGame.AfterFrames(LobbyWait, container =>
            {
                // The job runs synchronously inside the launcher's log callback, so the result is
                // awaited with GetResult.
                gamesInfo = container.Resolve<ILobbyService>().GetGamesInfoAsync(false).GetAwaiter().GetResult();
            });

            // The server's catalog: the games with their sub-games (machines of 006); the lobby's are the first game's.
            Assert.Equal(2, gamesInfo.RawResponse.games.Count);
            // Every game in the response must have at least one sub-game.
            Assert.All(gamesInfo.RawResponse.games, game => Assert.NotEmpty(game.subGames));
            // Equal compares the sequences element by element, so both the ids and their catalog
            // order must match.
            Assert.Equal(new[] { 276, 290, 336, 366, 59, 4, 22, 57, 66, 77, 78, 84, 38, 61, 82, 251, 55, 49, 42, 121, 136, 99, 211, 74, 253, 274, 223, 238, 3, 79, 105, 114, 124, 255, 388, 349, 355, 361, 367, 414, 14, 29, 377, 401, 411, 409, 348, 369, 394, 399, 215, 119, 221, 244, 217, 254, 109, 116, 393, 306, 292, 307, 286, 231, 257, 137, 149, 118, 167, 83, 275, 341, 364, 373, 374, 371, 403, 73, 204, 150, 226, 125, 139, 202, 265, 171, 186, 363, 305, 360, 189, 220, 233, 246, 344, 337, 379, 203, 284, 152, 179, 111, 333, 256, 291, 293, 343, 332, 126, 87, 370, 404, 408, 181, 234, 261, 129, 140, 190, 191, 239, 161, 155, 176, 287, 308, 372, 159, 91, 282, 283, 249, 263, 205, 285, 135, 320, 382, 154, 322, 269, 339, 252, 214, 235, 340, 237, 30, 311, 313, 318, 270, 236, 264, 326, 353, 321, 309, 358, 362, 273, 281, 316, 319, 356, 315, 398, 262, 248, 271, 267, 245, 288, 400, 390, 178, 195, 227, 385, 219, 310, 383, 317, 330, 240, 242, 266, 112, 101, 210, 188, 184, 180, 108, 134, 138, 277, 354, 375, 141, 342, 143, 148, 175, 199, 166, 170, 278, 279, 218, 185, 268, 280, 376, 384 }, gamesInfo.SubGames.Select(g => g.gameSubTypeId));
            // Index 1 is the second sub-game, id 290, whose resource name is "game290".
            Assert.Equal("game290", gamesInfo.SubGames[1].ResourceName);
        }

        [Fact]
        public void LobbyScreenIsShownWithTheGames()
        {
            using var server = RunningGame.StartServers();

            var result = RunningGame.AfterFrames(LobbyWait, container =>
            {
                // The lobby's stage is the stage holder's current one; its screen is in the game's component manager.
                var stageHolder = container.Resolve<IStageHolder>();
                // IsType throws if the current stage is not a LobbyStage; RunAt catches the
                // exception and rethrows it after the launch.
                var lobbyStage = Assert.IsType<LobbyStage>(stageHolder.CurrentStage);
                // GetCurrentScreenFunc is a delegate, and the screen it returns must be the lobby
                // stage's own instance.
                Assert.Same(lobbyStage.Screen, stageHolder.GetCurrentScreenFunc());
                Assert.NotNull(lobbyStage.Screen);
                Assert.True(container.Resolve<IComponentManager>().Contains(lobbyStage.LobbyScreen));

                // The shown games must be the same sequence as the catalog's sub-game ids, in the
                // same order.
                Assert.Equal(new[] { 276, 290, 336, 366, 59, 4, 22, 57, 66, 77, 78, 84, 38, 61, 82, 251, 55, 49, 42, 121, 136, 99, 211, 74, 253, 274, 223, 238, 3, 79, 105, 114, 124, 255, 388, 349, 355, 361, 367, 414, 14, 29, 377, 401, 411, 409, 348, 369, 394, 399, 215, 119, 221, 244, 217, 254, 109, 116, 393, 306, 292, 307, 286, 231, 257, 137, 149, 118, 167, 83, 275, 341, 364, 373, 374, 371, 403, 73, 204, 150, 226, 125, 139, 202, 265, 171, 186, 363, 305, 360, 189, 220, 233, 246, 344, 337, 379, 203, 284, 152, 179, 111, 333, 256, 291, 293, 343, 332, 126, 87, 370, 404, 408, 181, 234, 261, 129, 140, 190, 191, 239, 161, 155, 176, 287, 308, 372, 159, 91, 282, 283, 249, 263, 205, 285, 135, 320, 382, 154, 322, 269, 339, 252, 214, 235, 340, 237, 30, 311, 313, 318, 270, 236, 264, 326, 353, 321, 309, 358, 362, 273, 281, 316, 319, 356, 315, 398, 262, 248, 271, 267, 245, 288, 400, 390, 178, 195, 227, 385, 219, 310, 383, 317, 330, 240, 242, 266, 112, 101, 210, 188, 184, 180, 108, 134, 138, 277, 354, 375, 141, 342, 143, 148, 175, 199, 166, 170, 278, 279, 218, 185, 268, 280, 376, 384 }, lobbyStage.LobbyScreen.ShownGames);
                Assert.Equal(RoomName.Lobby, lobbyStage.LobbyScreen.CurrentRoom);
            });

            // The activity reported its first screen drawn once the lobby was shown.
            Assert.True(result.FullyDrawn, "the activity did not report the lobby drawn");
            // LoadingStep names the last loading step the game reached.
            Assert.Equal("the lobby shown", ((BrivaRix.BrivaRixGame)((Monosyne.Platform.Android.AndroidActivity)result.Activity).Game).LoadingStep);
        }

        // The start's dynamic config (DynamicConfig over DynamicConfigJsonParser) reads a JSON array under a key as
        // the list of its values.
        [Fact]
        public void DynamicConfigReadsAnArrayAsAList()
        {
            // The key ids sits under common, next to empty servers, social and other objects and a
            // stage_specific section with an empty Prod.
            var config = new Slots.Common.Config.DynamicConfig(new Slots.Common.Config.DynamicConfigJsonParser(),
                "{\"stage_specific\":{\"Prod\":{}},\"common\":{\"servers\":{},\"social\":{},\"other\":{},\"ids\":[3,5,8]}}");

            // GetListOf finds ids by its key alone and must return the values in array order.
            Assert.Equal(new List<int> { 3, 5, 8 }, config.GetListOf<int>("ids"));
        }

        private sealed class PauseListener : IListener<GamePausedEvent>
        {
            /// <summary>
            /// The count is a plain field that Handle increments once per event.
            /// </summary>
            public int Paused;

            public void Handle(GamePausedEvent message) => Paused++;
        }
    }
}
