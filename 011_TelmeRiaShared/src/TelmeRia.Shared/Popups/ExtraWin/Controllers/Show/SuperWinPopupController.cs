/*
 * Opens the super win popup through the machine popup manager as a win animation blocking action,
 * using the caller's cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.Controllers.Popup;
using ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.SuperWin;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;

namespace TelmeRia.Shared.Popups.ExtraWin.Controllers.Show
{

    public class SuperWinPopupController : IExtraWinPopupController
    {
        protected readonly IMachineOpenPopupManager PopupManager;

        public ExtraWinType WinType { get; }

        public SuperWinPopupController(ExtraWinType winType, IMachineOpenPopupManager popupManager)
        {
            WinType = winType;
            PopupManager = popupManager;
        }
        
        public Task OpenPopupAsync(CancellationToken token)
        {
            // Unlike the big and mega win controllers, no feature flag is checked here, so every
            // call goes on to ShowPopupAsync.
            return ShowPopupAsync(token);
        }

        protected virtual Task ShowPopupAsync(CancellationToken token)
        {
            // Subclasses override this method to open a different popup controller.
            return PopupManager.OpenPopupAsync<ShowExtraWinPopupController<SuperWinPopup>, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.ShowWinAnimation, source: BlockingActionSource.Animation);
        }

    }
}
