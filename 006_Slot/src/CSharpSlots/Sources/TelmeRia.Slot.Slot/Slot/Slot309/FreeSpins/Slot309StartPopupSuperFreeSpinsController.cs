/*
 * Builds the data for the super-free-spins start popup from the current and previous spin
 * responses and opens it through the popup manager. The "IsSuperFreeSpinsMode" condition is
 * fetched once in the constructor but evaluated on every call. When it is not satisfied, no popup
 * opens and an already completed task is returned.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot309.FreeSpins
{
    public class Slot309StartPopupSuperFreeSpinsController : IFreeSpinStartPopupController
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly IMachineOpenPopupManager _openPopupManager;

        private readonly IFreeSpinQuantityCalculator _freeSpinCalculator;

        private readonly ICondition _superFreeSpinsModeCondition;

        public Slot309StartPopupSuperFreeSpinsController(
            IResponseProvider<SpinResponse> responseProvider,
            IMachineOpenPopupManager openPopupManager,
            IConditionProvider conditionProvider,
            IFreeSpinQuantityCalculator freeSpinCalculator)
        {
            _responseProvider = responseProvider;
            _openPopupManager = openPopupManager;
            _freeSpinCalculator = freeSpinCalculator;

            // Only the condition object is cached here; its state is still checked each time
            // ShowPopupAsync runs.
            _superFreeSpinsModeCondition = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsMode");
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            if (!_superFreeSpinsModeCondition.IsSatisfied())
            {
                // Callers awaiting this get an immediate completion, with no popup shown.
                return Task.CompletedTask;
            }

            var current = _responseProvider.Current;
            // Previous may be null, for example when no earlier response exists; the DTO then gets
            // 0 as its first value.
            var previous = _responseProvider.Previous;

            var freeSpinsQuantity = _freeSpinCalculator.GetFreeSpinsQuantity();

            // Arguments are the previous response's CurrentFreeSpins, the current TotalFreeSpins,
            // the calculator's quantity and the current freeSpinModeId.
            var popupStartData = new StartFreeSpinsPopupDto(
                previous?.CurrentFreeSpins ?? 0, current.TotalFreeSpins, freeSpinsQuantity, current.freeSpinModeId);

            // Opens the popup controller below with the DTO and no meaningful result, as a start
            // command sourced from animation.
            return _openPopupManager.OpenPopupAsync<Slot309SuperFreeSpinsStartPopupController, StartFreeSpinsPopupDto, Unit>(
                popupStartData,
                token,
                BlockingActionCommandType.StartCommand,
                true,
                BlockingActionSource.Animation);
        }
    }
}
