/*
 * Restores a free-spins round in progress. It puts the footer in its busy-spin state and loads the
 * free-spins scene. It then sets the spin counter and the win box from the current spin response
 * without animation, and finally switches the slot to the game mode given at construction.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.FsScene;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.WinBox;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Worker
{
    [WorkerFor(nameof(Slot310RecoveryFsWorker))]
    [Transient]
    public class Slot310RecoveryFsWorker: IWorker
    {
        private readonly ISpinStopFooter _footer;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly Slot310FreeSpinsSceneLoadingController _sceneLoadingController;
        private readonly ISlot310FreeSpinsWinBoxController _winBoxController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot290CounterController _counterController;
        /// <summary>
        /// Mode passed to the switcher at the end of recovery; it comes from the constructor, not
        /// from config.
        /// </summary>
        private readonly int _gameMode;

        public Slot310RecoveryFsWorker(
            ISpinStopFooter footer,
            IMultiModeSlotSwitcher slotSwitcher,
            Slot310FreeSpinsSceneLoadingController sceneLoadingController,
            Slot290CounterController counterController,
            IResponseProvider<SpinResponse> responseProvider,
            ISlot310FreeSpinsWinBoxController winBoxController,
            int gameMode
        )
        {
            _footer = footer;
            _slotSwitcher = slotSwitcher;
            _sceneLoadingController = sceneLoadingController;
            _gameMode = gameMode;
            _winBoxController = winBoxController;
            _counterController = counterController;
            _responseProvider = responseProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusySpin();

            // SetWin below uses the panel and text references that the win box's ConnectScene
            // sets, so a connected scene must exist before that line runs.
            await _sceneLoadingController.LoadFreeSpinsSceneAsync(token);
            
            _counterController.UpdateCurrentSpins(_responseProvider.Current.CurrentFreeSpins);
            
            // The amount is cast rather than floored; for non-negative values both give the same
            // result, so 12.7 becomes 12. SetWin shows it at once with no animation.
            _winBoxController.SetWin((long)_responseProvider.Current.FreeSpinsAmount);
            
            // Switching comes last, after the counter and win box already hold the restored
            // values.
            await _slotSwitcher.SwitchAsync(_gameMode, token);
        }
    }
}
