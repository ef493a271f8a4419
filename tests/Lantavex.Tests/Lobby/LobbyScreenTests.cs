using System;
using System.Threading;
using Autofac;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.BlockingAction;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Jackpot.Old.InnerJackpot;
using Xunit;
using Lantavex.Tests.Machines;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using static Lantavex.Tests.Lobby.PopupTests;
using ButtonNode = Monosyne.Scene.V3.Widgets.ButtonNode;

namespace Lantavex.Tests.Lobby
{
    // The screens of ZALVETIA.Common.UI that the running program opens through their own controllers (outside the
    // screen factory), each through the caller that opens it; the scene is the engine stand-in's placeholder, and the
    // test reads what the program bound on its nodes.
    [Collection("Device")]
    public class LobbyScreenTests
    {
        // The old jackpot popup of machine 137 (Slot137JackpotComponent.ShowPopupAsync: InnerJackpotPopupController
        // with InnerJackpotPopupWithSkipV3 through the machine popup manager): the win counted up to the jackpot won,
        // the skip button gone once it is counted; its back button closes it.
        [Fact]
        public void JackpotWonShowsTheInnerJackpotPopupWithItsWin()
        {
            SlotFeatureTests.InOpenedSlot(137, (container, slot, _, _, _) =>
            {
                var shown = ExtraWinPopupTests.SlotScope(slot).Resolve<IMachineOpenPopupManager>()
                    .OpenPopupAsync<InnerJackpotPopupController<InnerJackpotPopupWithSkipV3>, long, Unit>(
                        1234567, CancellationToken.None, BlockingActionCommandType.TransitionState, false, BlockingActionSource.Machine);

                var win = (AbstractTextRendererNode)WaitForShown(container, "totalWin_text");
                Assert.True(RunningGame.RunFramesUntil(() => win.Text == "1,234,567", PopupWait), $"the win counted to {win.Text}");
                Assert.Null(Shown(container, "skip_button"));

                Assert.IsType<ButtonNode>(Shown(container, "back_button")).Click();
                Assert.True(RunningGame.RunFramesUntil(() => shown.IsCompleted, PopupWait), "the popup stays");
                Assert.Null(Shown(container, "totalWin_text"));
            });
        }

        // The re-spins start popup closed by its button, opened as the re-spins trigger worker opens it
        // (IReSpinsStartPopupController, through the machine popup manager): 348's StartReSpinsPopup
        // (SingleStructureReSpinsStartPopupModule), 409's StartReSpinsPopupWithModes (its ...WithModesModule, states per
        // re-spins mode); the re-spins count of the current answer; its start button closes it.
        [Theory]
        [InlineData(348)]
        [InlineData(409)]
        public void ReSpinsStartPopupShowsTheReSpinsCountAndClosesOnItsButton(int id)
        {
            SlotFeatureTests.InOpenedSlot(id, (container, slot, _, _, _) =>
            {
                var shown = ExtraWinPopupTests.SlotScope(slot).Resolve<IReSpinsStartPopupController>().ShowPopupAsync(CancellationToken.None);

                var start = Assert.IsType<ButtonNode>(WaitForShown(container, "start_button"));
                Assert.Equal(slot.ResponseWrapper.CurrentResponse.ReSpinCount.ToString(), ((AbstractTextRendererNode)Shown(container, "spin_count_text")).Text);

                start.Click();
                Assert.True(RunningGame.RunFramesUntil(() => shown.IsCompleted, PopupWait), "the popup stays");
                Assert.Null(Shown(container, "start_button"));
            });
        }

        // Machine 348's re-spins end popup (EndOfReSpinsPopup, closed by its button), opened as the end re-spins worker
        // opens it (IReSpinsEndPopupController) after a spin that won: the spin's win and its re-spins; its back button
        // closes it.
        [Fact]
        public void ReSpinsEndPopupShowsTheWinAndClosesOnItsBackButton()
        {
            SlotFeatureTests.InOpenedSlot(348, (container, slot, _, stateMachine, _) =>
            {
                var spinButton = slot.Footer.SlotFooter.SpinButton;
                for (var spin = 0; spin < 100 && !(slot.ResponseWrapper.LastResponse?.WinAmount > 0); spin++)
                {
                    // the footer's spin button is pressed as a player does, once it is enabled
                    Assert.True(RunningGame.RunFramesUntil(() => !spinButton.Disabled, TimeSpan.FromSeconds(5)), "the spin button stays disabled");
                    var previous = slot.ResponseWrapper.LastResponse;
                    spinButton.Click();
                    Assert.True(RunningGame.RunFramesUntil(() => slot.ResponseWrapper.LastResponse != previous && stateMachine.ActiveStateIs("Idle"),
                        TimeSpan.FromSeconds(5)), $"the spin did not end: {stateMachine.GetActiveState()?.Id}");
                }

                var response = slot.ResponseWrapper.LastResponse;
                Assert.True(response?.WinAmount > 0, "no win in 100 spins");
                var shown = ExtraWinPopupTests.SlotScope(slot).Resolve<IReSpinsEndPopupController>().ShowPopupAsync(CancellationToken.None);

                var back = Assert.IsType<ButtonNode>(WaitForShown(container, "back_button"));
                Assert.Equal(response.WinAmount.ToCommaSeparatedString(), ((AbstractTextRendererNode)Shown(container, "total_win_text")).Text);
                Assert.Equal(response.TotalReSpins.ToString(), ((AbstractTextRendererNode)Shown(container, "spin_count_text")).Text);

                back.Click();
                Assert.True(RunningGame.RunFramesUntil(() => shown.IsCompleted, PopupWait), "the popup stays");
                Assert.Null(Shown(container, "total_win_text"));
            });
        }

        // Machine 293's re-spins end popup of the split structure (EndReSpinsPopup; SplitedPopupsReSpinsEndPopupModule),
        // opened as the end re-spins worker opens it (IReSpinsEndPopupController): shown with its back button, which
        // closes it.
        [Fact]
        public void SplitReSpinsEndPopupClosesOnItsBackButton()
        {
            SlotFeatureTests.InOpenedSlot(293, (container, slot, _, _, _) =>
            {
                var shown = ExtraWinPopupTests.SlotScope(slot).Resolve<IReSpinsEndPopupController>().ShowPopupAsync(CancellationToken.None);

                Assert.IsType<ButtonNode>(WaitForShown(container, "back_button")).Click();
                Assert.True(RunningGame.RunFramesUntil(() => shown.IsCompleted, PopupWait), "the popup stays");
                Assert.Null(Shown(container, "back_button"));
            });
        }

        // Machine 348's free spins end popup without a win (NoWinEndFreeSpinsPopup; FreeSpinSeparatePopupsEndNoWinModule,
        // closed by its button), opened as the end free spins worker opens it (IFreeSpinEndNoWinPopupController): the
        // free spins played and a win of 0; its back button closes it.
        [Fact]
        public void FreeSpinsEndPopupWithoutAWinShowsTheSpinsAndClosesOnItsBackButton()
        {
            SlotFeatureTests.InOpenedSlot(348, (container, slot, _, _, _) =>
            {
                var response = slot.ResponseWrapper.CurrentResponse;
                Assert.Equal(0, response.FreeSpinsAmount);
                var shown = ExtraWinPopupTests.SlotScope(slot).Resolve<IFreeSpinEndNoWinPopupController>().ShowPopupAsync(CancellationToken.None);

                var back = Assert.IsType<ButtonNode>(WaitForShown(container, "back_button"));
                Assert.Equal("0", ((AbstractTextRendererNode)Shown(container, "total_win_text")).Text);
                Assert.Equal(response.TotalFreeSpins.ToString(), ((AbstractTextRendererNode)Shown(container, "spin_count_text")).Text);

                back.Click();
                Assert.True(RunningGame.RunFramesUntil(() => shown.IsCompleted, PopupWait), "the popup stays");
                Assert.Null(Shown(container, "total_win_text"));
            });
        }

        // Machine 409's free spins re-trigger popup (ReTriggerFreeSpinsPopup; FreeSpinSeparatePopupsReTriggerModule,
        // closed by its button), opened as the re-trigger worker opens it (IFreeSpinReTriggerPopupController): the free
        // spins count that its data provider gives; its start button closes it.
        [Fact]
        public void FreeSpinsReTriggerPopupShowsTheCountAndClosesOnItsStartButton()
        {
            SlotFeatureTests.InOpenedSlot(409, (container, slot, _, _, _) =>
            {
                var scope = ExtraWinPopupTests.SlotScope(slot);
                var count = scope.Resolve<IStartFreeSpinsPopupDataProvider>().GetPopupData().CurrentFreeSpinsCount;
                var shown = scope.Resolve<IFreeSpinReTriggerPopupController>().ShowPopupAsync(CancellationToken.None);

                var start = Assert.IsType<ButtonNode>(WaitForShown(container, "start_button"));
                Assert.Equal(count.ToString(), ((AbstractTextRendererNode)Shown(container, "spin_count_text")).Text);

                start.Click();
                Assert.True(RunningGame.RunFramesUntil(() => shown.IsCompleted, PopupWait), "the popup stays");
                Assert.Null(Shown(container, "start_button"));
            });
        }
    }
}
