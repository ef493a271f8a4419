using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using Autofac;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.Controllers;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.SlotCommon;
using Xunit;
using Lantavex.Tests.Machines;

namespace Lantavex.Tests.Lobby
{
    // The extra win popups (ZALVETIA.Common.UI's Custom*WinPopup) of a Maas machine opened from the lobby: its
    // "ExtraWin" worker hands the spin's extra win type to the extra win controller (CustomExtraWinModule), which opens
    // the type's popup through the machine popup manager with the spin's win.
    [Collection("Device")]
    public class ExtraWinPopupTests
    {
        private static readonly TimeSpan SpinWait = TimeSpan.FromSeconds(5);

        // The super win's popup (CustomSuperWinPopup) shows the win of the spin; its scene's end ("static", where its
        // animation ends) closes it and the extra win is done.
        [Fact]
        public void SuperWinShowsItsPopupWithTheSpinsWin()
        {
            SlotFeatureTests.InOpenedSlot(367, (container, slot, _, stateMachine, server) =>
            {
                var spinButton = slot.Footer.SlotFooter.SpinButton;
                bool Won() => stateMachine.ActiveStateIs("Idle") && slot.ResponseWrapper.LastResponse?.WinAmount > 0
                    && slot.ResponseWrapper.LastResponse.FreeSpinsAmount == 0;
                for (var spin = 0; spin < 300 && !Won(); spin++)
                {
                    // the footer's spin button is pressed as a player does, once the game is idle with the button enabled (the game
                    // plays its free spins itself meanwhile)
                    Assert.True(RunningGame.RunFramesUntil(() => stateMachine.ActiveStateIs("Idle") && !spinButton.Disabled, TimeSpan.FromSeconds(60)),
                        $"the spin button stays disabled: {stateMachine.GetActiveState()?.Id}");
                    var previous = slot.ResponseWrapper.LastResponse;
                    spinButton.Click();
                    Assert.True(RunningGame.RunFramesUntil(() => slot.ResponseWrapper.LastResponse != previous
                        && new[] { "Idle", "BeginFreeSpins", "FreeSpin" }.Any(stateMachine.ActiveStateIs), SpinWait),
                        $"the spin did not end: {stateMachine.GetActiveState()?.Id}");
                }

                Assert.True(Won(), "no win in 300 spins");
                var win = slot.ResponseWrapper.LastResponse.WinAmount;
                Assert.Null(PopupTests.Shown(container, "totalwin_text"));
                // a free spins popup still shown that waits for its button (it holds the popup queue) is closed as a player does
                for (var press = 0; press < 5 && PopupTests.Shown(container, "start_button") is Monosyne.Scene.V3.Widgets.ButtonNode start; press++)
                {
                    start.Click();
                    RunningGame.RunFramesUntil(() => false, TimeSpan.FromMilliseconds(200));
                }

                var shown = SlotScope(slot).Resolve<IExtraWinController>().ProcessExtraWinAsync(ExtraWinType.SZ_SUPERWIN, CancellationToken.None);

                var text = (AbstractTextRendererNode)PopupTests.WaitForShown(container, "totalwin_text");
                Assert.Equal(win.ToCommaSeparatedString(), text.Text);
                text.Parent.StateMachine.SendEvent("static");
                Assert.True(RunningGame.RunFramesUntil(() => shown.IsCompleted, SpinWait), "the popup stays");
                Assert.Null(PopupTests.Shown(container, "totalwin_text"));
            });
        }

        // The big and mega win popups (CustomBigWinPopup, CustomMegaWinPopup) open where the segmentation server tells their
        // features on (PopupExtraWin_DisplayingBigWin, PopupExtraWin_ExtraWinMegaWin: the features checker asks them as the game
        // loads): after a spin, each shows the spin's win and closes at its scene's end.
        [Fact]
        public void BigAndMegaWinsShowTheirPopupsWhereTheirFeaturesAreOn()
        {
            SlotFeatureTests.InOpenedSlot(367, (container, slot, _, stateMachine, server) =>
            {
                var win = SlotFeatureTests.Spin(container, slot, stateMachine).WinAmount;
                foreach (var type in new[] { ExtraWinType.BigWin, ExtraWinType.MegaWin })
                {
                    var shown = SlotScope(slot).Resolve<IExtraWinController>().ProcessExtraWinAsync(type, CancellationToken.None);
                    var text = (AbstractTextRendererNode)PopupTests.WaitForShown(container, "totalwin_text");
                    Assert.Equal(win.ToCommaSeparatedString(), text.Text);
                    text.Parent.StateMachine.SendEvent("static");
                    Assert.True(RunningGame.RunFramesUntil(() => shown.IsCompleted, SpinWait), $"the {type} popup stays");
                    Assert.Null(PopupTests.Shown(container, "totalwin_text"));
                }
            }, server => server.FeaturesOn.UnionWith(new[] { Slots.Common.FeatureChecker.FeatureType.PopupExtraWin_DisplayingBigWin,
                Slots.Common.FeatureChecker.FeatureType.PopupExtraWin_ExtraWinMegaWin }.Select(feature => ((int)feature).ToString())));
        }

        // The opened machine's own scope (its builder's bootstrapper), where its workers and controllers are registered.
        internal static SlotBootstrapper SlotScope(GraphicsSlotGame slot)
        {
            var builder = typeof(GraphicsSlotGame).GetField("_componentBuilder", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(slot);
            for (var type = builder.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(f => f.FieldType == typeof(SlotBootstrapper));
                if (field != null)
                    return (SlotBootstrapper)field.GetValue(builder);
            }

            throw new InvalidOperationException($"{builder.GetType()} has no slot bootstrapper");
        }
    }
}
