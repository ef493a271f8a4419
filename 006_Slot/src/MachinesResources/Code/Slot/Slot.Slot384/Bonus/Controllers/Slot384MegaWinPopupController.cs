/*
 * Shows a modal popup with a fixed win amount and completes once it has been shown. Initialization
 * creates the popup through the UI control factory and writes the amount into it. OnStart opens it
 * as a modal on the current stage and completes in every case. The popup's opened event plays the
 * show animation, holds for MegaPopupDelay, then hides and closes it.
 */
using TelmeRia.Slot.Slot.Slot384.Bonus.Ui;
using TelmeRia.Slot.Slot.Slot384.Configs;
using Monosyne;
using Monosyne.Assets;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using System;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.Controllers
{
    public class Slot384MegaWinPopupController : ControllerWithResultBase
    {
        private Slot384MegaWinPopup _popup;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly Slots.Common.StagesBase.IStageHolder _stageHolder;
        private readonly Slot384MainConfig _config;
        private readonly long _winValue;

        public Slot384MegaWinPopupController(
            ISlotUiControlFactory slotUiControlFactory, 
            Slots.Common.StagesBase.IStageHolder stageHolder,
            Slot384MainConfig config,
            long winValue)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
            _config = config;
            _winValue = winValue;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                _popup = await CreatePopupAsync();
                InitPopup();
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            try
            {
                base.OnStart();

                if (_popup == null)
                {
                    return;
                }

                var token = _stageHolder.CurrentStage.StageCancellationToken;
                var screen = _stageHolder.CurrentStage;

                _popup.OnOpened += OnPopupOpened;
                await screen.Screen.ShowModalPopupV3Async<Unit>(_popup, token);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Completing in finally means the awaiting caller resumes even on errors or an
                // early return.
                Complete(Unit.Nothing);
            }
        }

        /// <summary>
        /// Hide and Close run even if showing or the delay was cancelled.
        /// </summary>
        private async void OnPopupOpened()
        {
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                await _popup.ShowAsync(token);
                await PopupDelayTask(token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                try
                {
                    await _popup.Hide(_stageHolder.CurrentStage.StageCancellationToken);
                }
                catch (OperationCanceledException)
                {
                }
                _popup.Close();
            }
        }

        private Task PopupDelayTask(System.Threading.CancellationToken token)
        {
            return GameTimer.Wait(_config.PickBonusConfig.MegaPopupDelay, token: token);
        }

        private Task<Slot384MegaWinPopup> CreatePopupAsync()
        {
            return _slotUiControlFactory.CreateAndInitializeAsync<Slot384MegaWinPopup>(_stageHolder.CurrentStage.StageCancellationToken);
        }

        private void InitPopup()
        {
            _popup.SetWinText(_winValue);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Nothing to release when creation never produced a popup.
            if (_popup == null)
            {
                return;
            }

            _popup.OnOpened -= OnPopupOpened;
            _popup.Dispose();
        }
    }
}
