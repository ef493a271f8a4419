/*
 * Runs the start popup's show, idle and hide phases for the current free-spins count, and lets the
 * player cut the idle phase short with the start button. The idle phase ends on whichever comes
 * first, the idle animation completing or a StartButtonPressed event; hide then runs, and the
 * finally block closes the popup however the sequence ends.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Base;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Events;
using System.Threading;
using Core.Utils;
using Slots.Common.Utils;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Helpers;
using Monosyne.Ext;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot361.Popups
{
    public class Slot361FreeSpinsStartPopupAutoCloseWithButtonController : SeparatePopupsFreeSpinsTriggerPopupControllerBase<Slot348StartFreeSpinsPopup>
    {
        private readonly StartFreeSpinsPopupDto _popupDto;
        public Slot361FreeSpinsStartPopupAutoCloseWithButtonController(
            ISlotUiControlFactory controlFactory, 
            IStageHolder stageHolder,
            StartFreeSpinsPopupDto startFreeSpinDto,
            StartFreeSpinsPopupDto popupDto) 
            : base(controlFactory, stageHolder, startFreeSpinDto)
        {
            _popupDto = popupDto;
        }

        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            try
            {
                var count = _popupDto.CurrentFreeSpinsCount;
                await (Popup?.ShowAsync(count, token)).WithCancellation(token);

                // The linked source gives the button wait a token that this method cancels once
                // the race is decided, while a cancelled outer token still cancels it too; the
                // using block disposes it afterwards.
                using (var waitCts = CancellationTokenSource.CreateLinkedTokenSource(token))
                {
                    // The result of WhenAny is neither awaited nor inspected, so an idle task that
                    // faults or is cancelled also ends the wait and moves on to hide.
                    await Task.WhenAny(
                        Popup?.IdleAsync(count, token),
                        TaskUtils.FromEvent(e => Popup.StartButtonPressed += e, e => Popup.StartButtonPressed -= e, waitCts.Token)
                    );
                    waitCts.Cancel();
                }

                await (Popup?.HideAsync(count, token)).WithCancellation(token);
            }
            catch (OperationCanceledException)
            {}
            finally
            {
                Popup?.Close();
            }
        }
        
        /// <summary>
        /// The button is already handled by the race in PopupOpenedAsync, so this override does
        /// nothing.
        /// </summary>
        protected override Task StartButtonPressedAsync(CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
