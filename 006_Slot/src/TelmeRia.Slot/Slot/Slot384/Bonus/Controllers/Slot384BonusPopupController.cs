/*
 * Shows the Slot384 bonus start or win popup and completes once its modal display ends.
 * OnInitializeAsync picks the popup type: the data provider's start popup type when the start flag
 * is set, and the configured win popup color otherwise. It then creates the popup and fills in the
 * win value when that type is the win color. OnStart subscribes to the popup's OnOpened event and
 * shows the popup modally on the current stage. OnPopupOpened plays the show, waits for the
 * configured delay or the start button, whichever comes first, and then hides and closes the
 * popup. Every path out of OnStart calls Complete.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Slot.Slot.Slot384.Bonus.DataProviders;
using TelmeRia.Slot.Slot.Slot384.Bonus.Ui;
using TelmeRia.Slot.Slot.Slot384.Configs;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.Controllers
{
    public class Slot384BonusPopupController : ControllerWithResultBase
    {
        private Slot384StartPopup _popup;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly Slot384StartBonusPopupDataProvider _dataProvider;
        private readonly IStageHolder _stageHolder;
        private readonly Slot384MainConfig _config;
        /// <summary>
        /// True for the start popup and false for the win popup; it is read only in
        /// OnInitializeAsync.
        /// </summary>
        private readonly bool _start;

        public Slot384BonusPopupController(ISlotUiControlFactory slotUiControlFactory, 
            Slot384StartBonusPopupDataProvider dataProvider, IStageHolder stageHolder,
            Slot384MainConfig config, bool start)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _dataProvider = dataProvider;
            _stageHolder = stageHolder;
            _config = config;
            _start = start;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                var type = _start ? _dataProvider.GetStartPopupType() : _config.PickBonusConfig.WinPopupColor;
                // If creation is cancelled, _popup stays null and OnStart completes without
                // showing anything.
                _popup = await CreatePopupAsync(type);
                
                // The check compares the type, not _start, so a start popup whose mapped type
                // equals the win color also gets the win text.
                if (type == _config.PickBonusConfig.WinPopupColor)
                {
                    InitWinPopup();
                }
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
                
                // A null popup means initialization was cancelled; the finally block still calls
                // Complete.
                if (_popup == null)
                {
                    return;
                }
                
                var token = _stageHolder.CurrentStage.StageCancellationToken;

                var currentStage = _stageHolder.CurrentStage;
                // Subscribed before the modal call, so the open event cannot fire unobserved;
                // OnDispose removes this handler.
                _popup.OnOpened += OnPopupOpened;

                await currentStage.Screen.ShowModalPopupV3Async(_popup, token);
            }
            catch (Exception)
            {
            }
            finally
            {
                Complete(Unit.Nothing);
            }
        }
        
        private async void OnPopupOpened()
        {
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                _popup.Show(token);
                    
                // Task.WhenAny ends the wait on whichever finishes first, the PopupDelay timer or
                // a StartButtonPressed event. Both tasks share the stage token, so a cancelled
                // token also ends the wait.
                await Task.WhenAny(new []{
                    PopupDelayTask(token),
                    TaskUtils.FromEvent(e => _popup.StartButtonPressed += e, e => _popup.StartButtonPressed -= e, token)
                });    
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Hiding runs in finally, so it follows a timeout, a button press or a
                // cancellation alike. It is skipped when the popup is missing or disposed, or when
                // the stage token is already cancelled.
                if (CanHidePopup())
                {
                    await _popup.Hide(_stageHolder.CurrentStage.StageCancellationToken);
                    _popup.Close();
                }
            }
        }

        private bool CanHidePopup()
        {
            return _popup != null && !_popup.IsDisposed && !_stageHolder.CurrentStage.StageCancellationToken.IsCancellationRequested;
        }
        
        private Task PopupDelayTask(CancellationToken token)
        {
            return GameTimer.Wait(_config.PickBonusConfig.PopupDelay, null, token);
        }

        private Task<Slot384StartPopup> CreatePopupAsync(string type)
        {
           return _slotUiControlFactory.CreateAndInitializeAsync<Slot384StartPopup>(
                _stageHolder.CurrentStage.StageCancellationToken, type
            );
        }
        
        private void InitWinPopup()
        {
            _popup.SetWinText(_dataProvider.GetWinValue());
        }

        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            // Null when creation was cancelled or never finished, so there is no handler to unhook
            // and nothing to dispose.
            if (_popup == null)
            {
                return;
            }
            _popup.OnOpened -= OnPopupOpened;
            _popup.Dispose();
        }
    }
}
