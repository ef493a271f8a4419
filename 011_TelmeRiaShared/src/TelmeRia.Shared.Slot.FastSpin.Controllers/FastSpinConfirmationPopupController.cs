/*
 * Runs the fast-spin confirmation popup and turns the user's choice into a bool result.
 * Initialization creates the popup if its remote assets are downloaded and wires up its buttons.
 * OnStart then shows it modally, and each button hides it, records the answer in shared storage
 * and completes the controller. If the popup was never created, the controller completes with
 * false at once, so callers still get an answer.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot.FastSpin.Ui;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.RemoteResource.Assets;
using Slots.Common.RemoteResource.Assets.Model;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using XLog;

namespace TelmeRia.Shared.Slot.FastSpin.Controllers
{
    public class FastSpinConfirmationPopupController : ControllerWithResultBase<bool>
    {
        private readonly IStageHolder _stageHolder;
        private readonly IUiControlFactory _uiControlFactory;
        private readonly IRemoteLazyAssetsCommander _lazyAssetsCommander;
        private readonly ISlotSharedDataStorage _dataStorage;

        private FastSpinConfirmationPopup _confirmationPopup;

        public FastSpinConfirmationPopupController(
            IStageHolder stageHolder,
            IUiControlFactory uiControlFactory,
            IRemoteLazyAssetsCommander lazyAssetsCommander,
            ISlotSharedDataStorage dataStorage)
        {
            _stageHolder = stageHolder;
            _uiControlFactory = uiControlFactory;
            _lazyAssetsCommander = lazyAssetsCommander;
            _dataStorage = dataStorage;
        }

        /// <summary>
        /// If loading is cancelled or the assets are missing, _confirmationPopup stays null, which
        /// sends OnStart down the false path.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            try
            {
                var isResourceAvailable = await _lazyAssetsCommander.IsAvailableResource<FastSpinConfirmationPopup>(RemoteAssetsType.FastSpin);
                if (!isResourceAvailable)
                {
                    Log.Error("Fast Spin assets is not downloaded");
                    return;
                }

                _confirmationPopup = await _uiControlFactory.CreateAsync<FastSpinConfirmationPopup>(DisposeToken);
                _confirmationPopup.PlayButtonClick += OnPlayButtonClick;
                _confirmationPopup.CancelButtonClick += OnCloseButtonClick;
                // OnOpened starts the "show" animation once the popup is placed. Back navigation
                // is treated the same as cancel.
                _confirmationPopup.OnOpened += OnOpenPopup;
                _confirmationPopup.OnNavigatedBack += OnCloseButtonClick;
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Overriding a void hook forces async void here. The awaited call only shows the popup;
        /// the result comes later, when a button handler calls Complete.
        /// </summary>
        protected override async void OnStart()
        {
            if (_confirmationPopup == null)
            {
                Complete(false);
                return;
            }

            Log.Info("OnStart: ShowModalPopupV3Async");

            await _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(_confirmationPopup, _stageHolder.CurrentStage.StageCancellationToken);
        }

        private void OnOpenPopup()
        {
            Log.Info("OnOpenPopup");
            _confirmationPopup.Show();
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// The buttons are disabled right after hiding so that further taps are ignored while the
        /// popup hides.
        /// </summary>
        private void OnPlayButtonClick()
        {
            _confirmationPopup.Hide();
            _confirmationPopup.SetDisabledButtons(true);
            // Storing true lets FastSpinConfirmationController skip the popup next time. The
            // cancel path stores false, which brings the popup back.
            _dataStorage.Set("ConfirmationPopupResult", true);
            
            Complete(true);
        }
        
        private void OnCloseButtonClick()
        {
            _confirmationPopup.Hide();
            _confirmationPopup.SetDisabledButtons(true);
            _dataStorage.Set("ConfirmationPopupResult", false);

            Complete(false);
        }

        /// <summary>
        /// The handlers were attached only if the popup was created, hence the early return.
        /// </summary>
        protected override void OnDispose()
        {
            if (_confirmationPopup == null)
            {
                return;
            }

            _confirmationPopup.PlayButtonClick -= OnPlayButtonClick;
            _confirmationPopup.CancelButtonClick -= OnCloseButtonClick;
            _confirmationPopup.OnOpened -= OnOpenPopup;
            _confirmationPopup.OnNavigatedBack -= OnCloseButtonClick;
        }
    }
}
