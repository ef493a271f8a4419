/*
 * Controller that shows one bonus popup and completes with Unit.Nothing once the modal show ends.
 * OnInitializeAsync creates the popup from the bonus type and hooks OnOpened. OnStart shows the
 * popup modally. When it opens, OnPopupOpened plays show, waits for the idle state or a
 * start-button press (whichever comes first), plays hide and closes the popup. All three steps log
 * exceptions instead of rethrowing them, and each uses the current stage's cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Core.Utils;
using Slots.Common.Utils;
using XLog;

namespace TelmeRia.Slot.Slot.Slot369.Features.BarnBonus.Popup
{
    public class Slot369BonusPopupController : ControllerWithResultBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot369BonusPopupController));

        private Slot369BonusPopup _popup;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IStageHolder _stageHolder;
        private readonly ISlot369BonusType _bonus;

        public Slot369BonusPopupController(
            ISlotUiControlFactory controlFactory,
            IStageHolder stageHolder,
            ISlot369BonusType bonus)
        {
            _controlFactory = controlFactory;
            _stageHolder = stageHolder;
            _bonus = bonus;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                CancellationToken token = _stageHolder.CurrentStage.StageCancellationToken;
                _popup = await CreatePopupAsync(token);
                InitializePopup(_popup);
            }
            catch (Exception exception)
            {
                // After a failure _popup stays null, and OnDispose checks for that.
                Log.Error(exception.Message);
            }
        }

        /// <summary>
        /// This method is async void, so exceptions are caught here. Complete is called on both
        /// success and failure, so whoever waits for the result is released either way.
        /// </summary>
        protected override async void OnStart()
        {
            try
            {
                IStage stage = _stageHolder.CurrentStage;
                await stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken);
                Complete(Unit.Nothing);
            }
            catch (Exception exception)
            {
                Log.Error(exception.Message);
                Complete(Unit.Nothing);
            }
        }

        protected override void OnStop()
        {
        }

        private void InitializePopup(Slot369BonusPopup popup)
        {
            popup.Default();
            popup.OnOpened += OnPopupOpened;
        }

        private async void OnPopupOpened()
        {
            try
            {
                CancellationToken token = _stageHolder.CurrentStage.StageCancellationToken;

                await _popup.ShowAsync(token);
                // The start button can cut the idle state short. If no one presses it, the end of
                // idle lets the popup hide on its own.
                await Task.WhenAny(
                    _popup.IdleAsync(token),
                    TaskUtils.FromEvent(
                        e => _popup.StartButtonPressed += e,
                        e => _popup.StartButtonPressed -= e,
                        token)
                );
                await _popup.HideAsync(token);
            }
            catch (Exception exception)
            {
                Log.Error(exception.Message);
            }
            finally
            {
                // Close runs in finally, so an error or a cancellation still closes the popup.
                _popup.Close();
            }
        }

        private Task<Slot369BonusPopup> CreatePopupAsync(CancellationToken token)
        {
            return _controlFactory.CreateAndInitializeAsync<Slot369BonusPopup>(token, _bonus.Type);
        }

        protected override void OnDispose()
        {
            if (_popup != null)
            {
                _popup.OnOpened -= OnPopupOpened;
                _popup.Dispose();
            }
        }
    }
}
