using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot401.ActionProviders
{
    /// <summary>
    /// The social jackpot panel anticipates while the re-spin reels spin.
    /// </summary>
    public partial class Slot401ReSpinSlotStartActionProvider
    {
        private AbstractIntervalAction GetJackpotPanelAnticipationAction()
        {
            return new FuncIntervalAction(() => _socialJackpotController.Enable());
        }
    }
}
