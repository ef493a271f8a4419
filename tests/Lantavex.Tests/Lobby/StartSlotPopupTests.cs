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
using Lantavex.Tests.Machines;
using ButtonNode = Monosyne.Scene.V3.Widgets.ButtonNode;

namespace Lantavex.Tests.Lobby
{
    // The machine's start popup (ZALVETIA.Common.UI's StartSlotPopup): a machine with StartSlotPopupComponent shows it
    // when it first comes to idle, through the slot popup controller's ShowPopupV3Event, over the slot's stage.
    [Collection("Device")]
    public class StartSlotPopupTests
    {
        private static readonly TimeSpan SlotWait = TimeSpan.FromSeconds(5);

        // The popup plays the machine's start state and, as one the player may not close, closes itself at its end.
        [Theory]
        [InlineData(223, "default")]
        [InlineData(231, "default")]
        [InlineData(238, "anim")]
        public void OpeningTheMachineShowsItsStartPopupPlayingItsState(int id, string state)
        {
            Android.Content.Res.AssetManager.Root = System.IO.Path.Combine(AppContext.BaseDirectory, "Assets");
            using var server = RunningGame.StartServers();
            RunningGame.AfterFrames(PopupTests.LobbyWait, container =>
            {
                var popups = new ShownPopups(container);
                var lobbyStage = Assert.IsType<LobbyStage>(container.Resolve<IStageHolder>().CurrentStage);
                lobbyStage.LobbyScreen.Node.TryFindById<ButtonNode>($"game{id}").Click();
                RunningGame.RunFramesUntil(() => lobbyStage.OpeningStep == "the slot opened", SlotWait);
                Assert.Equal("the slot opened", lobbyStage.OpeningStep);

                popups.AssertShownAndClosed(state);
            });
        }

        // 238's jackpot info button opens the start popup again, playing its "show" state.
        [Fact]
        public void JackpotInfoButtonOf238ShowsTheStartPopupAgain()
        {
            SlotFeatureTests.InOpenedSlot(238, (container, slot, _, stateMachine, server) =>
            {
                var popups = new ShownPopups(container);
                var button = slot.Descendants().OfType<Monosyne.Scene.V3.Widgets.AbstractButtonNode>().First(node => node.Id == "btn_jackpot");
                button.Click();
                popups.AssertShownAndClosed("show");
                Assert.True(stateMachine.ActiveStateIs("Idle"));
            });
        }

        // The start popups shown (each within the component the view context adds for it) and the components removed.
        private class ShownPopups
        {
            private readonly List<GameComponent> _shown = new List<GameComponent>();
            private readonly List<GameComponent> _removed = new List<GameComponent>();

            public ShownPopups(IComponentContext container)
            {
                container.Resolve<IComponentManager>().Added += _shown.Add;
                container.Resolve<IComponentManager>().Removed += _removed.Add;
            }

            private GameComponent Holder() => _shown.FirstOrDefault(component => component is StartSlotPopup
                || component.Descendants().OfType<StartSlotPopup>().Any());

            public void AssertShownAndClosed(string state)
            {
                Assert.True(RunningGame.RunFramesUntil(() => Holder() != null, SlotWait), "no start popup shown");
                var holder = Holder();
                var popup = holder as StartSlotPopup ?? holder.Descendants().OfType<StartSlotPopup>().First();
                Assert.Contains(state, new AbstractNode[] { popup }.Concat(popup.Descendants().OfType<AbstractNode>())
                    .Select(node => node.StateMachine.CurrentStateId));
                Assert.True(RunningGame.RunFramesUntil(() => _removed.Contains(holder), SlotWait), "the start popup stays");
            }
        }
    }
}
