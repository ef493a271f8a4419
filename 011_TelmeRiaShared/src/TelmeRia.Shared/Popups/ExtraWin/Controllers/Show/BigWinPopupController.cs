/*
 * Opens the big win popup through the machine popup manager as a win animation blocking action,
 * when the big win display feature is enabled. The base class chooses between the counter and the
 * plain big win popup according to the extra win counter feature. CustomBigWinPopupController
 * overrides only that choice and always opens the custom big win popup through the custom popup
 * controller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.Controllers.Popup;
using ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.BigWin;
using ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.MegaWin;
using ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.SuperWin;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Shared.Popups.ExtraWin.Controllers.Show
{
    public class BigWinPopupController : IExtraWinPopupController
    {
        protected readonly IMachineOpenPopupManager PopupManager;

        private readonly IFeaturesChecker _featuresChecker;
        
        public ExtraWinType WinType { get; }

        public BigWinPopupController(ExtraWinType winType, IMachineOpenPopupManager popupManager, IFeaturesChecker featuresChecker)
        {
            WinType = winType;
            PopupManager = popupManager;

            _featuresChecker = featuresChecker;
        }
        
        public Task OpenPopupAsync(CancellationToken token)
        {
            // When the feature is off, the returned task is already complete and nothing opens.
            if (_featuresChecker.IsEnabled(FeatureType.PopupExtraWin_DisplayingBigWin))
                return ShowPopupAsync(token);
            return Task.CompletedTask;
        }

        protected virtual Task ShowPopupAsync(CancellationToken token)
        {
            if (_featuresChecker.IsEnabled(FeatureType.PopupExtraWin_ExtraWinCounter))
            {
                // Each call names the popup controller to run and passes Unit.Nothing as its
                // input, along with the caller's token.
                return PopupManager.OpenPopupAsync<ShowExtraWinPopupController<BigWinWithCounterPopup>, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.ShowWinAnimation, source: BlockingActionSource.Animation);
            }
            
            return PopupManager.OpenPopupAsync<ShowExtraWinPopupController<BigWinPopup>, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.ShowWinAnimation, source: BlockingActionSource.Animation);
        }
        

    }
    
    public class CustomBigWinPopupController : BigWinPopupController
    {
        public CustomBigWinPopupController(ExtraWinType winType, IMachineOpenPopupManager popupManager, IFeaturesChecker featuresChecker) : base(winType, popupManager, featuresChecker)
        {
            
        }
        
        /// <summary>
        /// OpenPopupAsync is not virtual, so this variant is still gated by the big win display
        /// feature. The counter feature no longer affects which popup opens.
        /// </summary>
        protected override Task ShowPopupAsync(CancellationToken token)
        {
            return PopupManager.OpenPopupAsync<ShowCustomExtraWinPopupController<CustomBigWinPopup>, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.ShowWinAnimation, source: BlockingActionSource.Animation);

        }

    }
}
