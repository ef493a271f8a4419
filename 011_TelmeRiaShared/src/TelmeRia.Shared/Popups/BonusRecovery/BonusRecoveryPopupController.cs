/*
 * Shows the bonus recovery modal popup on the current stage and completes with the bool the popup
 * reports when it closes. The popup is built in OnInitializeAsync, shown in OnStart and disposed
 * in OnDispose. The result comes from the popup's OnClosed event, not from the show call.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Factory;
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne.Components;
using Slots.Common.Controllers;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.BonusRecovery
{
    public class BonusRecoveryPopupController : ControllerWithResultBase<bool>
    {
        private readonly IScreenFactory _screenFactory;
        private readonly IStageHolder _stageHolder;
        private readonly CancellationTokenSource _cancellationTokenSource;
        
        private BonusRecoveryPopup _popup;

        public BonusRecoveryPopupController(IScreenFactory screenFactory, IStageHolder stageHolder)
        {
            _screenFactory = screenFactory;
            _stageHolder = stageHolder;
            // The controller uses a single token, which is cancelled when the popup closes.
            _cancellationTokenSource = new CancellationTokenSource();
            
        }

        protected override async Task OnInitializeAsync()
        {
            _popup = await _screenFactory.BonusRecoveryPopup();
        }

        protected override async void OnStart()
        {
            var stage = _stageHolder.CurrentStage;
            _popup.OnClosed += OnRestoreBonusPopupClosed;
            var popupShowingResult = await stage.Screen.ShowModalPopupV3Async(_popup, _cancellationTokenSource.Token);
        }
        
        private void OnRestoreBonusPopupClosed(bool result)
        {
            // Unhooking first keeps a repeated OnClosed from reaching this handler again. The
            // token handed to the modal show call is then cancelled before the controller
            // completes with the popup's value.
            _popup.OnClosed -= OnRestoreBonusPopupClosed;
            _cancellationTokenSource.Cancel();
            Complete(result);
        }
        
        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            _popup?.Dispose();
        }
    }
}
