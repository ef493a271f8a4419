/*
 * Mode-based start popup that stays up until the player presses start. Opening sends the Opened
 * event and plays only the show animation. The start-button hook then plays the hide animation and
 * closes the popup. Closed is sent when the controller stops.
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

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopupsWithModes.Start
{
    public class SeparatePopupsFreeSpinsStartPopupButtonCloseControllerWithModes : SeparatePopupsFreeSpinsTriggerPopupControllerBase<StartFreeSpinsPopupWithModes>
    {
        private readonly IEventAggregator _eventAggregator;

        public SeparatePopupsFreeSpinsStartPopupButtonCloseControllerWithModes(ISlotUiControlFactory slotUiControlFactory, StartFreeSpinsPopupDto startFreeSpinPopupDto,IEventAggregator eventAggregator, IStageHolder stageHolder) 
            : base(slotUiControlFactory, stageHolder, startFreeSpinPopupDto)
        {
            _eventAggregator = eventAggregator;
        }
        
        /// <summary>
        /// No idle or close follows the show, so the popup stays visible until
        /// StartButtonPressedAsync runs. This includes when the show is cancelled.
        /// </summary>
        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            try
            {
                _eventAggregator.SendMessage(new StartFreeSpinsPopupEvents.Opened());
                await Popup.ShowAsync(StartFreeSpinDto.FreeSpinModeId, token);
            }
            catch (OperationCanceledException) { }
        }

        protected override void OnStop()
        {
            base.OnStop();
            _eventAggregator.SendMessage(new StartFreeSpinsPopupEvents.Closed());
        }
        
        /// <summary>
        /// This is the only path here that hides and closes the popup.
        /// </summary>
        protected override async Task StartButtonPressedAsync(CancellationToken token)
        {
            try
            {
                await Popup.HideAsync(StartFreeSpinDto.FreeSpinModeId, token);
            }
            catch (OperationCanceledException) { }
            finally
            {
                // In finally, so a cancelled hide still closes the popup.
                Popup.Close();
            }
        }
    }
}
