/*
 * Default start-slot popup controller. OnInitializeAsync creates and initializes a StartSlotPopup
 * with the configured state name. OnStart shows it as a modal popup and then completes with
 * Unit.Nothing. OnDispose disposes the popup and cancels the controller's own token.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.StartSlot.V3;
using Monosyne;
using Monosyne.Components;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.StartSlot
{
    public class ShowStartSlotPopupController : ControllerWithResultBase
    {
        protected readonly ISlotUiControlFactory _slotUiControlFactory;
        protected readonly IStageHolder _stageHolder;
        private readonly string _stateName;
        protected readonly CancellationTokenSource _cancellationTokenSource;

        protected StartSlotPopup _popup;

        public ShowStartSlotPopupController(ISlotUiControlFactory slotUiControlFactory,
                                            IStageHolder stageHolder,
                                            string stateName = "default")
        {
            this._slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
            this._stateName = stateName;
            _cancellationTokenSource = new CancellationTokenSource();
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                // A cancelled creation is swallowed and leaves _popup null, so OnStart then skips
                // showing the popup.
                _popup = await _slotUiControlFactory
                    .CreateAndInitializeAsync<StartSlotPopup>(_cancellationTokenSource.Token);
                _popup.Init(_stateName);
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            if (_popup != null)
            {
                await _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(_popup,
                    _cancellationTokenSource.Token);
            }

            // Complete runs whether or not a popup was shown, so the controller still produces its
            // Unit result after a cancelled initialization.
            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _popup?.Dispose();
            // Cancelling the token after disposing the popup also ends any pending creation or
            // modal show that still uses that token.
            _cancellationTokenSource.Cancel();
        }
    }

    public class StartSlotPopupEvents
    {
        public class Opened
        {
        }
    }
}
