/*
 * Jackpot popup variant that closes itself or earlier when the close button is pressed. After
 * showing, it waits for whichever comes first, the idle step or a CloseButtonPressed event, then
 * hides and closes the popup.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Popups.Jackpot.Factory;
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.Jackpot.Controllers.Popup
{
    public class JackpotPopupControllerAutoCloseWithButton : JackpotPopupControllerBase
    {
        public JackpotPopupControllerAutoCloseWithButton(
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
                await Popup.ShowAsync(token);

                // Whichever task completes first ends the wait. WhenAny does not rethrow that
                // task's exception, and the other task is left running.
                await Task.WhenAny(
                    Popup.IdleAsync(token), 
                    TaskUtils.FromEvent(e => Popup.CloseButtonPressed += e, e => Popup.CloseButtonPressed -= e, token));

                await Popup.HideAsync(token);
            }
            catch (OperationCanceledException e)
            { 
            }
            finally
            {
                // Close always runs here, whether the sequence completed, was cancelled or threw.
                Popup.Close();
            }
        }
        
        protected override Task CloseButtonPressedAsync(CancellationToken token)
        {
            // A no-op because the button press is already awaited inside PopupOpenedAsync.
            return Task.CompletedTask;
        }
    }
}
