using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Shared.Slot.RespinsSlot.Info.Controllers
{
    /// <summary>
    /// Shows the re-spins info popup through the machine's popup manager and waits until it is closed (as 287's
    /// info popup worker opens it).
    /// </summary>
    public class ReSpinsInfoController : IReSpinsInfoController
    {
        private readonly IMachineOpenPopupManager _popupManager;

        public ReSpinsInfoController(IMachineOpenPopupManager popupManager)
        {
            _popupManager = popupManager;
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            return _popupManager.OpenPopupAsync<ReSpinsInfoPopupController, InfoReSpinDto, Unit>(new InfoReSpinDto(), token,
                BlockingActionCommandType.Win, true, BlockingActionSource.Scenario);
        }
    }
}
