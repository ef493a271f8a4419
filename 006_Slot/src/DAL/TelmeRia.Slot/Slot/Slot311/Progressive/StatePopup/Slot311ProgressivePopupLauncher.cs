/*
 * Opens the Slot311 progressive state popup through the machine popup manager, in one of two
 * forms. The plain form shows the provider's data as it is. The bonus form takes refreshed data,
 * moves it to the last puzzle point and fills its progress before opening the bonus controller.
 * Each method returns the manager's task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Slot.Slot.Slot311.Config.Puzzle;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.StatePopup
{
    public class Slot311ProgressivePopupLauncher
    {
        private readonly Slot311ProgressiveCalculatorWrapper _calculatorWrapper;
        private readonly Slot311ProgressiveStatePopupDataProvider _popupDataProvider;
        private readonly Slot311PuzzleConfig _puzzlePuzzleConfig;
        private readonly IMachineOpenPopupManager _popupManager;

        public Slot311ProgressivePopupLauncher(Slot311ProgressiveStatePopupDataProvider popupDataProvider,
            IMachineOpenPopupManager popupManager, Slot311PuzzleConfig puzzlePuzzleConfig,
            Slot311ProgressiveCalculatorWrapper calculatorWrapper)
        {
            _popupDataProvider = popupDataProvider;
            _popupManager = popupManager;
            _puzzlePuzzleConfig = puzzlePuzzleConfig;
            _calculatorWrapper = calculatorWrapper;
        }

        public Task OpenPopupAsync(CancellationToken token)
        {
            Slot311ProgressiveStatePopupDto popupData = _popupDataProvider.GetPopupData();

            // The type arguments choose the controller, the DTO and the Unit result. SimpleClick
            // is passed as the blocking action type for opening.
            return _popupManager.OpenPopupAsync<Slot311ProgressivePopupController, Slot311ProgressiveStatePopupDto,
                Unit>(popupData, token, BlockingActionCommandType.SimpleClick);
        }

        public Task OpenPopupWithBonusAsync(CancellationToken token)
        {
            Slot311ProgressiveStatePopupDto popupData = _popupDataProvider.GetPopupDataWithUpdate();
            // Replaces the point from the refreshed data with the config's last puzzle id, so the
            // size below is looked up for that point.
            popupData.CurrentPoint = _puzzlePuzzleConfig.LastPuzzleId;
            int size = _calculatorWrapper.GetSizeByPoint(popupData.CurrentPoint);
            // Giving progress and size the same value shows the point as complete; for example, a
            // size of 12 gives 12 of 12.
            popupData.CurrentProgress = size;
            popupData.ProgressSize = size;

            return _popupManager.OpenPopupAsync<Slot311ProgressivePopupWithBonusController,
                Slot311ProgressiveStatePopupDto, Unit>(popupData, token, BlockingActionCommandType.SimpleClick);
        }
    }
}
