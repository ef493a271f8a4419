/*
 * Picks which end-of-free-spins popup to show by asking a win condition and delegating to either
 * the injected win controller or the injected no-win controller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End;

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups
{
    public class SeparatePopupsFreeSpinsEndController : IFreeSpinEndPopupController
    {
        private readonly IFreeSpinEndWinPopupController _endFsWithWinPopupController;
        private readonly IFreeSpinEndNoWinPopupController _endFsWithNoWinPopupController;
        /// <summary>
        /// Fetched once by the FreeSpinPopupConditions.EndFreeSpinsWinPopup key; only the condition
        /// object is kept, not its result.
        /// </summary>
        private readonly ICondition _isFreeSpinsWinCondition;

        public SeparatePopupsFreeSpinsEndController(
            IConditionProvider conditionProvider, 
            IFreeSpinEndWinPopupController endFsWithWinPopupController,
            IFreeSpinEndNoWinPopupController endFsWithNoWinPopupController)
        {
            _endFsWithWinPopupController = endFsWithWinPopupController;
            _endFsWithNoWinPopupController = endFsWithNoWinPopupController;
            _isFreeSpinsWinCondition = conditionProvider.GetCondition<ICondition>(FreeSpinPopupConditions.EndFreeSpinsWinPopup);
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            // Evaluated on each call. A false condition runs the no-win controller, and a true one
            // runs the win controller. The chosen task is returned without await, so its
            // completion and any exception go straight to the caller.
            if (!_isFreeSpinsWinCondition.IsSatisfied())
            {
                return _endFsWithNoWinPopupController.ShowPopupAsync(token);
            }

            return _endFsWithWinPopupController.ShowPopupAsync(token);
        }
    }
}
