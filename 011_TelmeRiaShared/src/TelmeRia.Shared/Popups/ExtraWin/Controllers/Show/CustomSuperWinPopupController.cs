/*
 * Super win popup controller variant that opens the custom super win popup through the custom
 * popup controller. Like its base it has no feature gate, so every OpenPopupAsync call reaches
 * this override.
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
    public class CustomSuperWinPopupController : SuperWinPopupController
    {
        public CustomSuperWinPopupController(ExtraWinType winType, IMachineOpenPopupManager popupManager) : base(winType, popupManager)
        {
            
        }

        
        protected override Task ShowPopupAsync(CancellationToken token)
        {
            // As in the base, this runs as a win animation blocking action with the caller's
            // token.
            return PopupManager.OpenPopupAsync<ShowCustomExtraWinPopupController<CustomSuperWinPopup>, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.ShowWinAnimation, source: BlockingActionSource.Animation);

        }

    }
}
