/*
 * Shows a modal popup where the player picks one of three progress bar options, resizes the spin
 * progress bar to match, and returns the chosen bar size. A one-slot semaphore makes calls run one
 * at a time, so a second call waits until the first popup has finished. The spin footer stays busy
 * for the whole call and goes back to idle in the finally block, whether the call succeeds, fails
 * or is cancelled.
 */
namespace TelmeRia.Slot.Slot.Slot343.Progress
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using ZALVETIA.Common.UserInterface.Popups;
    using TelmeRia.Slot.Footer;
    using TelmeRia.Slot.Slot.Slot261.SpinProgress;
    using TelmeRia.Slot.Slot.Slot343.Popups;
    using global::Core.Utils;
    using Slots.Common.Utils;
    using Monosyne;
    using XLog;
    using Slots.Common.Machines.Resources;
    using Slots.Common.Screen;
    using Slots.Common.StagesBase;

    public class Slot343HivePopupController : System.IDisposable
    {
        /// <summary>
        /// Pause passed to GameTimer.Wait after the popup opens; its buttons are enabled only once
        /// it has elapsed.
        /// </summary>
        private const int PopupClickDelay = 950;
        private readonly ISlotUiControlFactory _factory;
        private readonly ISpinStopFooter _spinStopFooter;
        private readonly ISlot261SpinProgressController _spinProgressController;
        private readonly IStageHolder _stageHolder;
        private readonly SemaphoreSlim _semaphoreSlim = new(1);

        /// <summary>
        /// Maps the selected item index to the bar size returned to the caller, e.g. selection 1
        /// returns 10. An index outside 0..2 makes the lookup throw KeyNotFoundException, which the
        /// general catch logs and rethrows.
        /// </summary>
        private readonly Dictionary<int, int> _size = new()
        {
            { 0, 7 },
            { 1, 10 },
            { 2, 15 }
        };

        public Slot343HivePopupController(
            ISlotUiControlFactory factory,
            IStageHolder stageHolder,
            ISlot261SpinProgressController spinProgressController,
            ISpinStopFooter spinStopFooter)
        {
            _factory = factory;
            _stageHolder = stageHolder;
            _spinProgressController = spinProgressController;
            _spinStopFooter = spinStopFooter;
        }

        public async Task<int> ShowPopup(CancellationToken token)
        {
            // Set only after WaitAsync succeeds, so a call cancelled while still waiting does not
            // call Release. An extra Release would raise the count above one and let two popups
            // run at once.
            var acquired = false;
            try
            {
                _spinStopFooter?.ToBusySpin();
                await _semaphoreSlim.WaitAsync(token);
                acquired = true;
                var popup = await _factory.CreateAndInitializeAsync<Slot343HivePopup>(token);
                // Not awaited here, so the code can wait for the player's choice while the modal
                // is open; the task is awaited at the end, after Close.
                var popupTask = _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(popup, token);
                await GameTimer.Wait(PopupClickDelay, token: token);
                popup.DisableButtons(false);
                // Completes with the value of the first Selected event; the handler is detached
                // again through the remove delegate.
                var selection = await TaskUtils.FromEvent<int>(e => popup.Selected += e, e => popup.Selected -= e, token);
                await popup.HighlightSelectedItemAsync(selection, "win", token);
                popup.Close();
                // The progress bar controller is given the selection index (0, 1 or 2), not the
                // size that is returned.
                await _spinProgressController.ChangeProgressBarSizeAsync(selection, token);
                await popupTask;
                return _size[selection];
            }
            catch (System.OperationCanceledException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                // Only the message is logged, and the exception is rethrown so the caller still
                // sees it.
                Log.Error(ex.Message);
                throw;
            }
            finally
            {
                _spinStopFooter?.ToIdleSpin();
                if (acquired)
                {
                    _semaphoreSlim.Release();
                }
            }

            return 0;
        }

        public void Dispose()
        {
            _semaphoreSlim?.Dispose();
        }

        private static readonly Logger Log = LogManager.Default.GetLogger("Slot343HivePopupController");
    }
}
