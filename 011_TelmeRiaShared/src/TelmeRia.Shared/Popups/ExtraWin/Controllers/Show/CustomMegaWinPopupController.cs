/*
 * Variant of the mega win popup controller that keeps the base's feature gate in OpenPopupAsync.
 * Instead of choosing by the counter feature, it always opens the custom mega win popup through
 * the custom popup controller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.Controllers.Popup;
using ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.MegaWin;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Shared.Popups.ExtraWin.Controllers.Show
{
    public class CustomMegaWinPopupController : MegaWinPopupController
    {
        public CustomMegaWinPopupController(ExtraWinType winType, IMachineOpenPopupManager popupManager, IFeaturesChecker featuresChecker) : base(winType, popupManager, featuresChecker)
        {
            
        }

        
        protected override Task ShowPopupAsync(CancellationToken token)
        {
            // That controller sets the win amount from the current response without checking any
            // feature flag.
            return PopupManager.OpenPopupAsync<ShowCustomExtraWinPopupController<CustomMegaWinPopup>, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.ShowWinAnimation, source: BlockingActionSource.Animation);

        }
    }
}
