/*
 * Mode-based start popup that closes on its own but lets the player skip the wait. After
 * announcing the opening and playing the show animation, it waits for either the idle phase to end
 * or the start button to be pressed, whichever comes first. It then hides and closes the popup.
 * Closed is sent when the controller stops.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Start;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Events;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopupsWithModes.Start
{
    public class SeparatePopupsFreeSpinsStartPopupAutoCloseWithButtonControllerWithModes : SeparatePopupsFreeSpinsTriggerPopupControllerBase<StartFreeSpinsPopupWithModes>
    {
        private readonly IEventAggregator _eventAggregator;

        public SeparatePopupsFreeSpinsStartPopupAutoCloseWithButtonControllerWithModes(IEventAggregator eventAggregator, ISlotUiControlFactory slotUiControlFactory, StartFreeSpinsPopupDto startFreeSpinPopupDto, IStageHolder stageHolder) 
            : base(slotUiControlFactory, stageHolder, startFreeSpinPopupDto)
        {
            _eventAggregator = eventAggregator;
        }
        
        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            try 
            {
                _eventAggregator.SendMessage(new StartFreeSpinsPopupEvents.Opened());
                await Popup.ShowAsync(StartFreeSpinDto.FreeSpinModeId, token);
                // Task.WhenAny finishes with the first task to complete and does not rethrow its
                // fault or cancellation. For example, a press one second into a three-second idle
                // starts the hide at once, and the idle task is never awaited.
                await Task.WhenAny(Popup.IdleAsync(StartFreeSpinDto.FreeSpinModeId, token),
                    TaskUtils.FromEvent(e => Popup.StartButtonPressed += e, e => Popup.StartButtonPressed -= e, token));
                await Popup.HideAsync(StartFreeSpinDto.FreeSpinModeId, token);
            }
            catch (OperationCanceledException) { }
            finally
            {
                // Runs on cancellation too, so the popup always gets its Close call.
                Popup.Close();
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            _eventAggregator.SendMessage(new StartFreeSpinsPopupEvents.Closed());
        }
        /// <summary>
        /// The button is already handled by the WhenAny race above. The base's own subscription
        /// therefore only reaches this no-op.
        /// </summary>
        protected override Task StartButtonPressedAsync(CancellationToken token) => Task.CompletedTask;
    }
}
