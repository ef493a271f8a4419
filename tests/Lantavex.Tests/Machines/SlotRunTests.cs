using System;
using Autofac;
using Slots.Common.StagesBase;
using Xunit;
using ZALVETIA.Common.UI.UserInterface.Lobby;

namespace Lantavex.Tests.Machines
{
    // A machine of the lobby opened in the running game, against the stand-in game server (its spin comes once its
    // slot game's components have their services).
    [Collection("Device")]
    public class SlotRunTests
    {
        private static readonly TimeSpan LobbyWait = TimeSpan.FromSeconds(20);
        private static readonly TimeSpan SlotWait = TimeSpan.FromSeconds(5);

        [Fact]
        public void MachineClickedInTheLobbyOpensToItsSlotGame()
        {
            // The app's assets as the build puts them (the machine's reels config among them; another test may have
            // pointed the assets elsewhere).
            Android.Content.Res.AssetManager.Root = System.IO.Path.Combine(AppContext.BaseDirectory, "Assets");
            using var server = RunningGame.StartServers();

            RunningGame.AfterFrames(LobbyWait, container =>
            {
                var lobbyStage = Assert.IsType<LobbyStage>(container.Resolve<IStageHolder>().CurrentStage);
                lobbyStage.LobbyScreen.Node.TryFindById<Monosyne.Scene.V3.Widgets.ButtonNode>("game59").Click();

                // The click reaches the machine's builder factory (keyed by 59), its components builder and its reels
                // game on the machine's reels config; the slot game's footer, rate-us, free double XP and experience
                // components and the reels' touch area (the default TouchAreaFactory) get their services; the slot's
                // loading loads its components (the footer among them), centers the loaded scene and makes the start-game
                // request; it stops on the answer, in the game's feature manager (GameFeatureManager.InitPersonalMinimumBet).
                RunningGame.RunFramesUntil(() => lobbyStage.OpeningStep == "the slot opened", SlotWait);
                Assert.Equal("the slot's loading", lobbyStage.OpeningStep);
            });
        }
    }
}
