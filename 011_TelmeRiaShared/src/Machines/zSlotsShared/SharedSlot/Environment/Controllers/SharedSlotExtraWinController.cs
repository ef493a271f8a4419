/*
 * Shows extra-win popups for special wins and holds the spin state until they finish. When reels
 * are ready to stop, the spin result's special win type is read, and any type other than NORMAL
 * sets WaitForWinPopup on the spin-state provider. When the balance transaction is sent, its win
 * type runs the popup through IExtraWinController under the current stage's cancellation token;
 * after that, the flag is cleared and the spin state is refreshed. The ready-to-stop event must
 * therefore come before the balance transaction for the hold to work. The MachineInitialized hook
 * is added in the constructor and removed in OnDispose.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.Controllers;
using TelmeRia.Shared.SharedSlot.Sdk;
using TelmeRia.Shared.SharedSlot.Sdk.Dto;
using Monosyne.Ext;
using Newtonsoft.Json;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.StagesBase;
using XLog;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    public class SharedSlotExtraWinController : ControllerBase
    {
        private readonly SharedSlotSdkWrapper _sharedSlotSdkWrapper;
        private readonly IExtraWinController _extraWinController;
        private readonly SharedSlotViewStateProvider _viewStateProvider;
        private readonly SharedSlotSpinStateProvider _sharedSlotSpinStateProvider;
        private readonly IStageHolder _stageHolder;

        public SharedSlotExtraWinController(SharedSlotSdkWrapper sharedSlotSdkWrapper,
            IExtraWinController extraWinController, IStageHolder stageHolder,
            SharedSlotViewStateProvider viewStateProvider,
            SharedSlotSpinStateProvider sharedSlotSpinStateProvider)
        {
            _sharedSlotSdkWrapper = sharedSlotSdkWrapper;
            _extraWinController = extraWinController;
            _stageHolder = stageHolder;
            _viewStateProvider = viewStateProvider;
            _sharedSlotSpinStateProvider = sharedSlotSpinStateProvider;

            _sharedSlotSdkWrapper.MachineInitialized += OnMachineInitialized;
        }

        protected override Task OnInitializeAsync()
        {
            return Task.CompletedTask;
        }

        private void OnMachineInitialized()
        {
            _sharedSlotSdkWrapper.Subscribe("MACHINE", "BALANCE_TRANSACTION_SENT", OnBalanceTransactionSent);
            _sharedSlotSdkWrapper.Subscribe("MACHINE", "SPIN_REELS_READY_TO_STOP", OnSpinResponseReceived);
        }

        /// <summary>
        /// The whole handler sits in a try block, so a bad payload or a failing popup is logged
        /// rather than escaping this async void method.
        /// </summary>
        private async void OnBalanceTransactionSent(string jsonData)
        {
            try
            {
                var balanceTransactionDto = JsonConvert.DeserializeObject<BalanceTransactionDto>(jsonData);
                // A missing winType or type is treated as "NORMAL", which ProcessExtraWin skips.
                var extraWinType = (balanceTransactionDto.winType?.type ?? "NORMAL").ParseValuedEnum(ExtraWinType.NORMAL, true);
                await ProcessExtraWin(extraWinType);
                
                // The flag is cleared only after the popup has been awaited, so the spin state
                // stays held until the popup is done.
                if (_sharedSlotSpinStateProvider.WaitForWinPopup)
                {
                    _sharedSlotSpinStateProvider.WaitForWinPopup = false;
                    _sharedSlotSpinStateProvider.RefreshState();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"An error occurred while processing extra win", ex);
            }
        }

        private void OnSpinResponseReceived(string jsonData)
        {
            var spinRequestResponseDto = JsonConvert.DeserializeObject<SpinReelsStoppedDto>(jsonData);
            // A null special win counts as NORMAL and leaves the flag untouched.
            var extraWinType = (spinRequestResponseDto.result.win.special?.type ?? "NORMAL").ParseValuedEnum(ExtraWinType.NORMAL, true);
            if (extraWinType != ExtraWinType.NORMAL)
            {
                _sharedSlotSpinStateProvider.WaitForWinPopup = true;
            }
        }

        private async Task ProcessExtraWin(ExtraWinType extraWinType)
        {
            // NORMAL and NONE show no popup.
            if (extraWinType == ExtraWinType.NORMAL || extraWinType == ExtraWinType.NONE)
            {
                return;
            }

            // A stage change cancels the popup; that cancellation is swallowed without logging,
            // while other failures are logged.
            var cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;
            try
            {
                await _extraWinController.ProcessExtraWinAsync(extraWinType, cancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Log.Error($"An error occurred while processing extra win", ex);
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _sharedSlotSdkWrapper.MachineInitialized -= OnMachineInitialized;
        }
    }
}
