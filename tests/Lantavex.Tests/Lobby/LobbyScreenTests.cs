using System;
using System.Threading;
using Autofac;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.BlockingAction;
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
    }
}
