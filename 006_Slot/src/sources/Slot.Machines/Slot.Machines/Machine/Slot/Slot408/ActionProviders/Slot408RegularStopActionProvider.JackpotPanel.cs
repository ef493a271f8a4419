using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot408.ActionProviders
{
    /// <summary>
    /// The social jackpot panel anticipates while the jackpot reel spins, once the first reel stopped on its anticipated icon
    /// (the IsJackpotAnticipation condition); it stops with the reel's anticipations.
    /// </summary>
    public partial class Slot408RegularStopActionProvider
    {
        private AbstractIntervalAction GetJackpotPanelAnticipationAction(int reelIndex)
        {
            return new FuncIntervalAction(() =>
            {
                if (reelIndex == AnticipationReelIndex && _isJackpotAnticipation.IsSatisfied())
                {
                    _socialJackpotController.Enable();
                }
            });
        }

        private AbstractIntervalAction StopJackpotPanelAnticipationAction()
        {
            return new FuncIntervalAction(() => _socialJackpotController.Disable());
        }
    }
}
