/*
 * Runs a free-spins start popup that stays on screen until the start button is pressed. Opening
 * sends an Opened message and only shows the popup. Hiding and closing happen later in
 * StartButtonPressedAsync. OnStop sends the Closed message after the base stop logic.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Start;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Events;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Start
{
    public class SeparatePopupsFreeSpinsStartPopupButtonCloseController : 
        SeparatePopupsFreeSpinsTriggerPopupControllerBase<StartFreeSpinsPopup>
    {
        private readonly IEventAggregator _eventAggregator;

        public SeparatePopupsFreeSpinsStartPopupButtonCloseController(
            IEventAggregator eventAggregator,
            ISlotUiControlFactory controlFactory,
            IStageHolder stageHolder,
            StartFreeSpinsPopupDto startFreeSpinDto) :
            base(controlFactory, stageHolder, startFreeSpinDto)
        {
            _eventAggregator = eventAggregator;
        }

        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            try
            {
                _eventAggregator.SendMessage<StartFreeSpinsPopupEvents.Opened>();
                // No hide or close here. The popup remains shown until StartButtonPressedAsync
                // runs.
                await Popup.ShowAsync(token);
            } 
            catch (OperationCanceledException e)
            { 
            }
        }        
        
        protected override void OnStop()
        {
            base.OnStop();
            // Follows base.OnStop, matching the Opened message sent on open.
            _eventAggregator.SendMessage<StartFreeSpinsPopupEvents.Closed>();
        }

        protected override async Task StartButtonPressedAsync(CancellationToken token)
        {
            try
            {
                // A cancelled token skips the hide animation, but the finally block still closes
                // the popup.
                await Popup.HideAsync(token);
            }
            catch (OperationCanceledException e)
            { 
            }
            finally
            {
                Popup.Close();
            }
        }
    }
}
