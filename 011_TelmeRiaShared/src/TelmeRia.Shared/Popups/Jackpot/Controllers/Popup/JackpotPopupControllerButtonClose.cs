/*
 * Jackpot popup variant that stays open until the close button is pressed. Opening only shows the
 * popup, and the close-button hook hides it and then closes it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Popups.Jackpot.Factory;
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using Monosyne.Ext;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.Jackpot.Controllers.Popup
{
    public class JackpotPopupControllerButtonClose : JackpotPopupControllerBase
    {
        public JackpotPopupControllerButtonClose(
            IStageHolder stageHolder,
            IJackpotPopupFactoryAggregator popupFactory,
            IJackpotPopupTypeMapping jackpotPopupTypeMapping,
            JackpotPopupDto popupDto) :
            base(stageHolder, popupFactory, jackpotPopupTypeMapping, popupDto)
        {
            
        }

        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            try
            {                
                // Nothing hides the popup here, so it stays shown until CloseButtonPressedAsync
                // runs.
                await Popup.ShowAsync(token);
            } 
            catch (OperationCanceledException e)
            { 
            }
        }

        protected override async Task CloseButtonPressedAsync(CancellationToken token)
        {
            // Guards against a press arriving when popup creation was cancelled and Popup is null.
            if(Popup is null)
                return;
            
            try
            {
                await Popup.HideAsync(token);
            }
            catch (OperationCanceledException e)
            { 
            }
            finally
            {
                // Close runs in finally, so a cancelled hide still closes the popup.
                Popup.Close();
            }
        }
    }
}
