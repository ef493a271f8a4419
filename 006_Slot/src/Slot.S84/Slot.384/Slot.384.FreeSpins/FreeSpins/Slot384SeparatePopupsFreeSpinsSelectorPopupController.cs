/*
 * Runs the Slot384 free-spins selection popup. It shows the popup and waits for the
 * SelectionPressed event. It then stores the chosen index on the shared selection provider and
 * requests a spin. The response is pushed into the response holder before the popup hides.
 * Choosing index 4 plays an extra mystery animation, using the mode and total spin count read from
 * the Slot384 spin-model provider. The popup is closed in every outcome, and the start button does
 * nothing because the choice itself moves the flow on.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
using TelmeRia.Slot.Slot.Slot384.Model;
using TelmeRia.Slot.Slot.Slot384.Providers.FreeSpins;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot384.FreeSpins
{
    public class Slot384SeparatePopupsFreeSpinsSelectorPopupController : SeparatePopupsFreeSpinsTriggerPopupControllerBase<Slot384StartFreeSpinsPopup>
    {
        /// <summary>
        /// These values are passed to GameTimer.Wait before and after the mystery animation.
        /// </summary>
        private const int DelayBeforeMysteryAnimation = 150;
        private const int DelayAfterMysteryAnimation = 1500;
        /// <summary>
        /// The selection index that triggers the mystery animation. Any other index skips it.
        /// </summary>
        private const int MysterySelection = 4;
        
        private readonly ISpinRequestor<SpinResponse> _spinRequestor;
        private readonly ResponseHolder<SpinResponse> _responseHolder;
        private readonly ISlot384FreeSpinSelectionProvider _selectionProvider;
        private readonly IResponseProvider<Slot384MaasSpinModel> _responseProvider;

        public Slot384SeparatePopupsFreeSpinsSelectorPopupController(
            ISlotUiControlFactory controlFactory, 
            IStageHolder stageHolder,
            StartFreeSpinsPopupDto startFreeSpinDto,
            ISpinRequestor<SpinResponse> spinRequestor,
            ResponseHolder<SpinResponse> responseHolder,
            ISlot384FreeSpinSelectionProvider selectionProvider,
            IResponseProvider<Slot384MaasSpinModel> responseProvider) :
            base(controlFactory, stageHolder, startFreeSpinDto)
        {
            _spinRequestor = spinRequestor;
            _responseHolder = responseHolder;
            _selectionProvider = selectionProvider;
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// The steps run in a fixed order: show, wait for a choice, request, then hide.
        /// Cancellation at any await jumps to the finally block.
        /// </summary>
        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            try
            {
                await Popup.ShowAsync(token);

                // get the user choice
                int selection = await TaskHelpers.FromEvent<int>(
                    e => Popup.SelectionPressed += e,
                    e => Popup.SelectionPressed -= e,
                    token);

                // send a request stating the user choice and receive response
                await ProcessSelectionAsync(selection, token);

                // The popup hides only after the response is pushed and any mystery animation has
                // finished.
                await Popup.HideAsync(token);
            }
            catch (System.OperationCanceledException)
            {
            }
            finally
            {
                // Close runs on success, on cancellation and on any other exception, so the popup
                // is never left open.
                this.Popup.Close();
            }
        }

        private async Task ProcessSelectionAsync(int selection, CancellationToken token)
        {
            // Returns before anything is sent if the token was cancelled while waiting for the
            // choice.
            if (token.IsCancellationRequested)
                return;
            
            Popup.PlaySelectionLoop(selection);

            // The choice is stored on the provider before DoRequest is awaited.
            _selectionProvider.UserSelection = selection;
            // DoRequest takes no token, so cancellation cannot interrupt it. The response is
            // pushed even if cancellation happened in the meantime.
            var response = await _spinRequestor.DoRequest();
            _responseHolder.PushResponse(response);
            
            // After a cancelled request, the loop is not stopped and the mystery animation is
            // skipped.
            if (token.IsCancellationRequested) return;
            
            Popup.StopSelectionLoop(selection);
            
            // play mystery symbol animation
            if (selection == MysterySelection)
            {
                await TaskHelpers.WithCancellation(GameTimer.Wait(DelayBeforeMysteryAnimation, null, token), token);
                // Mode and total are read from _responseProvider.Current, not from the response
                // pushed above.
                await TaskHelpers.WithCancellation(Popup.PlayMysterySelectionAnimationAsync(token, _responseProvider.Current.FreeSpinMode,
                        _responseProvider.Current.TotalFreeSpinCount), token);
                
                await TaskHelpers.WithCancellation(GameTimer.Wait(DelayAfterMysteryAnimation, null, token), token);
            }
        }

        // Should not press "Start"
        protected override Task StartButtonPressedAsync(CancellationToken token)
        {
            // Returns at once because the selection replaces the start button.
            return Task.CompletedTask;
        }
    }
}
