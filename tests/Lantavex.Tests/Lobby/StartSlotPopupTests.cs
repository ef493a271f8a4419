using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Components;
using Slots.Common.StagesBase;
using Xunit;
using ZALVETIA.Common.UI.UserInterface.Lobby;
using ZALVETIA.Common.UI.UserInterface.Popups.StartSlot.V3;
using ButtonNode = Monosyne.Scene.V3.Widgets.ButtonNode;

namespace Lantavex.Tests.Lobby
{
    // The machine's start popup (ZALVETIA.Common.UI's StartSlotPopup): a machine with StartSlotPopupComponent shows it
    // when it first comes to idle, through the slot popup controller's ShowPopupV3Event, over the slot's stage.
    [Collection("Device")]
    public class StartSlotPopupTests
    {
        private static readonly TimeSpan SlotWait = TimeSpan.FromSeconds(5);

        // The popup plays its start state ("default") and, as one the player may not close, closes itself at its end.
        [Theory]
        [InlineData(223)]
        [InlineData(231)]
        public void OpeningTheMachineShowsItsStartPopupPlayingItsState(int id)
        {
            Android.Content.Res.AssetManager.Root = System.IO.Path.Combine(AppContext.BaseDirectory, "Assets");
            using var server = RunningGame.StartServers();
            RunningGame.AfterFrames(PopupTests.LobbyWait, container =>
            {
                var shown = new List<GameComponent>();
                var removed = new List<GameComponent>();
                container.Resolve<IComponentManager>().Added += shown.Add;
                container.Resolve<IComponentManager>().Removed += removed.Add;
                GameComponent Holder() => shown.FirstOrDefault(component => component is StartSlotPopup
                    || component.Descendants().OfType<StartSlotPopup>().Any());
                StartSlotPopup Popup() => Holder() as StartSlotPopup ?? Holder()?.Descendants().OfType<StartSlotPopup>().First();

                var lobbyStage = Assert.IsType<LobbyStage>(container.Resolve<IStageHolder>().CurrentStage);
                lobbyStage.LobbyScreen.Node.TryFindById<ButtonNode>($"game{id}").Click();
                RunningGame.RunFramesUntil(() => lobbyStage.OpeningStep == "the slot opened", SlotWait);
                Assert.Equal("the slot opened", lobbyStage.OpeningStep);

                Assert.True(RunningGame.RunFramesUntil(() => Popup() != null, SlotWait), "no start popup shown");
                var popup = Popup();
                Assert.Contains("default", new AbstractNode[] { popup }.Concat(popup.Descendants().OfType<AbstractNode>())
                    .Select(node => node.StateMachine.CurrentStateId));
                var holder = Holder();
                Assert.True(RunningGame.RunFramesUntil(() => removed.Contains(holder), SlotWait), "the start popup stays");
            });
        }
    }
}
