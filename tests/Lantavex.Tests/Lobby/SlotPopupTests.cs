using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Components;
using TelmeRia.Core.ReelNetAPI;
using Xunit;
using Lantavex.Tests.Machines;

namespace Lantavex.Tests.Lobby
{
    // The popups of ZALVETIA.Common.UI that a machine opened from the lobby shows while it is played, against the
    // stand-in game server.
    [Collection("Device")]
    public class SlotPopupTests
    {
        private static readonly TimeSpan SpinWait = TimeSpan.FromSeconds(5);

        // The free spins of a Maas machine with separate popups (FreeSpinPopupsCommonModule, FreeSpinSeparatePopups*Module,
        // each machine with its own closing structure): the start popup shows the free spins won, and the end popup the
        // free spins' total win.
        [Theory]
        [InlineData(367)]
        [InlineData(349)]
        [InlineData(348)]
        public void FreeSpinsShowTheirStartAndEndPopupsWithTheirCountAndWin(int id)
        {
            SlotFeatureTests.InOpenedSlot(id, (container, slot, _, stateMachine, server) =>
            {
                var machine = new PlayedMachine(container, slot, stateMachine);
                // each answer, kept as the game's state changes on it
                var responses = new List<SpinResponse>();
                ((Monosyne.Fsm.ExclusiveState)stateMachine.GetActiveState().Root).StateChanged += _ =>
                {
                    var response = slot.ResponseWrapper.LastResponse;
                    if (response != null && !responses.Contains(response))
                        responses.Add(response);
                };
                SpinResponse trigger = null;
                for (var spin = 0; spin < 1000 && trigger == null; spin++)
                {
                    machine.Shown.Clear();
                    var answered = responses.Count;
                    machine.Spin();
                    trigger = responses.Skip(answered).FirstOrDefault(response => response.FreeSpins?.IsBegin == true);
                }

                Assert.True(trigger != null, "no free spins in 1000 spins");
                // the game plays the free spins itself; a popup that waits for its button meanwhile is pressed as a player does
                Assert.True(RunningGame.RunFramesUntil(() => machine.PressStart() && stateMachine.ActiveStateIs("Idle") && responses.Last() != trigger,
                    TimeSpan.FromSeconds(60)), "the free spins do not end");
                var last = responses.Last();
                Assert.Equal(0, last.FreeSpins.Count);
                // the start popup that waits for its button (the end popup is queued behind it) is closed as a player does
                foreach (var button in machine.Shown.SelectMany(component => component.Descendants().OfType<Monosyne.Scene.V3.Widgets.ButtonNode>())
                    .Where(button => button.Id == "start_button").ToList())
                    button.Click();
                RunningGame.RunFramesUntil(() => machine.Texts("total_win_text").Any(), SpinWait + SpinWait); // a popup ahead in the queue may hold it up to 5 s
                Assert.Equal(trigger.TotalFreeSpins.ToString(), machine.Texts("spin_count_text").FirstOrDefault());
                Assert.Equal(((long)last.FreeSpinsAmount).ToCommaSeparatedString(), machine.Texts("total_win_text").LastOrDefault());
            });
        }

        // The machine as a player plays it: the footer's spin button pressed once the machine is idle with the button enabled
        // (a popup that waits for its button pressed meanwhile), then the frames until the spin's response has come
        // and the machine waits again (idle, or at the free spins' start or between them), or its free spins begin; what is shown meanwhile is kept.
        private class PlayedMachine
        {
            private readonly TelmeRia.Slot.SlotCommon.GraphicsSlotGame _slot;
            private readonly TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse> _stateMachine;

            public PlayedMachine(IContainer container, TelmeRia.Slot.SlotCommon.GraphicsSlotGame slot,
                TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse> stateMachine)
            {
                _slot = slot;
                _stateMachine = stateMachine;
                _components = container.Resolve<IComponentManager>();
                _components.Added += Shown.Add;
            }

            private readonly IComponentManager _components;

            // a popup still shown that waits for its button (the free spins' start, an end popup's back button) is closed as a player does
            public bool PressStart()
            {
                foreach (var button in Shown.Where(_components.Contains).SelectMany(component => component.Descendants()
                    .OfType<Monosyne.Scene.V3.Widgets.ButtonNode>()).Where(button => button.Id == "start_button" || button.Id == "back_button").ToList())
                    button.Click();
                return true;
            }

            public List<GameComponent> Shown { get; } = new List<GameComponent>();

            public IEnumerable<string> Texts(string id) => Shown.SelectMany(component => component.Descendants().OfType<AbstractTextRendererNode>())
                .Where(node => node.Id == id).Select(node => node.Text).ToList();

            public SpinResponse Spin()
            {
                var spinButton = _slot.Footer.SlotFooter.SpinButton;
                Assert.True(RunningGame.RunFramesUntil(() => PressStart() && _stateMachine.ActiveStateIs("Idle") && !spinButton.Disabled, TimeSpan.FromSeconds(60)),
                    $"the spin button stays disabled: {_stateMachine.GetActiveState()?.Id}");
                var previous = _slot.ResponseWrapper.LastResponse;
                spinButton.Click();
                Assert.True(RunningGame.RunFramesUntil(() => PressStart() && _slot.ResponseWrapper.LastResponse != previous
                    && (new[] { "Idle", "BeginFreeSpins", "FreeSpin" }.Any(_stateMachine.ActiveStateIs) || _slot.ResponseWrapper.LastResponse.FreeSpins?.IsBegin == true), SpinWait),
                    $"the spin did not end: {_stateMachine.GetActiveState()?.Id}, {_slot.ResponseWrapper.LastResponse?.WinType} "
                    + $"{_slot.ResponseWrapper.LastResponse?.WinAmount}, shown: " + string.Join(", ", Shown
                        .SelectMany(component => component.Descendants().OfType<AbstractTextRendererNode>()).Select(node => $"{node.Id}={node.Text}")));
                return _slot.ResponseWrapper.LastResponse;
            }
        }
    }
}
