/*
 * Start popup for Slot363 free spins. It picks a custom popup state from the response's free-spin
 * mode id. Each show arms a one-shot GameTimer, driven by the frame pulse, that closes the popup
 * when it elapses. Both the elapsed handler and OnDispose go through ClearTimer, which unhooks the
 * handler and stops the timer.
 */
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using Monosyne;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using System;

namespace TelmeRia.Slot.Slot.Slot363.FreeSpins
{
    public class Slot363FreeSpinsStartPopupController : Slot286FreeSpinsStartPopupController
    {
        /// <summary>
        /// Duration handed to every new one-shot GameTimer before the popup closes itself.
        /// </summary>
        const int DefaultPopupCloseTimer = 30000;
        
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFramePulse _framePulse;
        
        private GameTimer _popupCloseTimer;

        public Slot363FreeSpinsStartPopupController(IResponseProvider<SpinResponse> responseProvider, ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder, StartFreeSpinsPopupDto startFreeSpinDto, IFramePulse framePulse) 
            : base(responseProvider, slotUiControlFactory, stageHolder, startFreeSpinDto)
        {
            _responseProvider = responseProvider;
            _framePulse = framePulse;
        }

        protected override void SetPopupShowState()
        {
            // Mode ids 1 through 8 each map to one state name. Any other id throws
            // ArgumentOutOfRangeException, so a new mode id needs its own case here.
            switch (_responseProvider.Current.freeSpinModeId)
            {
                case 1:
                    ShowPopup("freespins_mama");
                    break;
                case 2:
                    ShowPopup("freespins_papa");
                    break;
                case 3:
                    ShowPopup("freespins_baby");
                    break;
                case 4:
                    ShowPopup("freespins_mama_papa");
                    break;
                case 5:
                    ShowPopup("freespins_mama_baby");
                    break;
                case 6:
                    ShowPopup("freespins_papa_babby");
                    break;
                case 7:
                    ShowPopup("freespins_super");
                    break;
                case 8:
                    ShowPopup("freespins_bonus");
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(_responseProvider.Current.freeSpinModeId),
                        _responseProvider.Current.freeSpinModeId,
                        "Unknown FreeSpins mode id");
            }
        }

        private void ShowPopup(string state)
        {
            // The field keeps only the timer from the latest show, and that is the one OnDispose
            // stops.
            _popupCloseTimer = new GameTimer(DefaultPopupCloseTimer, _framePulse, GameTimer.TimerMode.OneShot);
            _popupCloseTimer.Elapsed += PopupCloseTimerOnElapsed;
            Popup.ShowCustomState(state);
        }

        private void PopupCloseTimerOnElapsed()
        {
            // The handler is detached before Close, so the elapsed timer no longer points back at
            // this controller.
            ClearTimer();
            Popup.Close();
        }

        private void ClearTimer()
        {
            _popupCloseTimer.Elapsed -= PopupCloseTimerOnElapsed;
            _popupCloseTimer.Stop();
        }

        protected override void OnDispose()
        {
            // The timer is null when no state was ever shown, and then there is nothing to unhook.
            if (!(_popupCloseTimer is null))
                ClearTimer();

            base.OnDispose();
        }
    }
}
