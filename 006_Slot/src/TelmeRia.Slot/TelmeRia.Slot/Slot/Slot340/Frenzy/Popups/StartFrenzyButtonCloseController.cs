/*
 * Opens the start-frenzy popup through the machine popup manager, with Unit as both input and
 * result, registered as a blocking action of type StartFrenzyPopup from the machine source.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Popups
{
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Shared.Popups;
    using Monosyne;
    using Slots.Common.BlockingAction;

    public class StartFrenzyButtonCloseController : IStartFrenzyPopupController
    {
        private readonly IMachineOpenPopupManager _popupManager;

        public StartFrenzyButtonCloseController(IMachineOpenPopupManager popupManager)
        {
            _popupManager = popupManager;
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            // The manager's task is returned without awaiting, so the caller's await follows that
            // task, and the token is handed through for cancellation.
            return _popupManager.OpenPopupAsync<StartFrenzyButtonClosePopupController<StartFrenzyPopup>, Unit, Unit>(
                Unit.Nothing,
                token,
                BlockingActionCommandType.StartFrenzyPopup,
                true,
                BlockingActionSource.Machine);
        }
    }
}
