using System.Threading;
using Autofac;
using Monosyne;
using Slots.Common.BlockingAction;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.BonusRecovery;
using Xunit;
using static Lantavex.Tests.Lobby.PopupTests;

namespace Lantavex.Tests.Lobby
{
    // The screens of the screen factory (ZALVETIA.Common.UserInterface.Factory.ScreenFactory) that the program's own
    // controllers open, each through its controller as the program opens it, over the running game's lobby.
    [Collection("Device")]
    public class ScreenTests
    {
        // BonusRecoveryPopupController (through the machine popup manager) shows the bonus-recovery popup with its OK and
        // close buttons; the button clicked closes it, the controller's result telling whether the bonus is restored.
        [Theory]
        [InlineData("OkBtn", true)]
        [InlineData("CloseBtn", false)]
        public void BonusRecoveryClosesWithTheAnswerOfTheButtonClicked(string button, bool restore)
        {
            InLobby(container =>
            {
                var shown = container.Resolve<IMachineOpenPopupManager>().OpenPopupAsync<BonusRecoveryPopupController, Unit, bool>(
                    Unit.Nothing, CancellationToken.None, BlockingActionCommandType.WarningPopup, true, BlockingActionSource.Popup);

                var popup = WaitForShown(container, "BonusRecovery");
                Assert.True(Button(popup, "OkBtn").Visible);
                Assert.True(Button(popup, "CloseBtn").Visible);

                Button(popup, button).Click();
                Assert.True(RunningGame.RunFramesUntil(() => shown.IsCompleted, PopupWait), "the popup stays");
                Assert.Equal(restore, shown.Result);
                Assert.Null(Shown(container, "BonusRecovery"));
            });
        }
    }
}
