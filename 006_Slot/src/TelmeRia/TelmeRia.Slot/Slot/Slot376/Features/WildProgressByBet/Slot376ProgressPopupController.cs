/*
 * Shows the progress size selection popup and returns the size the player picks. A semaphore lets
 * only one popup run at a time. The footer is put into busy spin at the start of the call and set
 * back to idle on every exit, including cancellation and errors. The chosen index is stored in
 * shared data as its mapped size, and the raw index is also sent to the spin progress controller.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot343.Popups;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Core.Utils;
using Slots.Common.Utils;
using Monosyne;
using Slots.Common;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet
{
    public class Slot376ProgressPopupController
    {
        private readonly ISlotUiControlFactory _factory;
        private readonly ISpinStopFooter _spinStopFooter;
        private readonly ISlotSharedDataStorage _sharedDataStorage;
        private readonly IFramePulse _framePulse;
        private readonly ISlot261SpinProgressController _spinProgressController;

        /// <summary>
        /// Milliseconds the popup stays open before DisableButtons(false) is called on it.
        /// </summary>
        private const int PopupClickDelay = 950;
        /// <summary>
        /// Maps the popup's selection index to the size that is stored and returned: 0 gives 10, 1
        /// gives 15, 2 gives 20. Any other index throws KeyNotFoundException, which the general
        /// catch turns into a result of 0.
        /// </summary>
        private readonly Dictionary<int, int> _size = new()
        {
            { 0, 10},
            { 1, 15},
            { 2, 20},
        };

        /// <summary>
        /// Initial count 1, so concurrent ShowPopup calls wait until the previous popup has
        /// finished.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim = new(1);
        private readonly IStageHolder _stageHolder;

        public Slot376ProgressPopupController(
            ISlotUiControlFactory factory,
            IStageHolder stageHolder,
            ISlot261SpinProgressController spinProgressController,
            ISpinStopFooter spinStopFooter,
            ISlotSharedDataStorage sharedDataStorage,
            IFramePulse framePulse)
        {
            _factory = factory;
            _stageHolder = stageHolder;
            _spinProgressController = spinProgressController;
            _spinStopFooter = spinStopFooter;
            _sharedDataStorage = sharedDataStorage;
            _framePulse = framePulse;
        }

        public async Task<int> ShowPopup(CancellationToken token)
        {
            var isAcquired = false;
            try
            {
                _spinStopFooter?.ToBusySpin();
                await _semaphoreSlim.WaitAsync(token);
                // Set only after the wait completes, so a cancellation while waiting does not
                // release a slot that was never taken.
                isAcquired = true;
                var popup = await _factory.CreateAndInitializeAsync<Slot343HivePopup>(token);
                // The modal task is kept without awaiting so the selection can be awaited while
                // the popup is open. It is awaited after the popup closes.
                var popupTask = _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(popup, token);
                await GameTimer.Wait(PopupClickDelay, token: token);
                popup.DisableButtons(false);
                // Subscribes to Selected through the given add and remove lambdas and resumes with
                // the index the popup reports.
                int selection = await TaskUtils.FromEvent<int>((e => popup.Selected += e), (e => popup.Selected -= e),
                        token);
                _sharedDataStorage.Set("ActiveProgression", _size[selection]);
                await popup.HighlightSelectedItemAsync(selection, "win", token);
                popup.Close();
                // The raw selection index, not the mapped size, is passed as the bar size here.
                await _spinProgressController.ChangeProgressBarSizeAsync(selection, token);
                await GameTimer.Wait(1000, _framePulse, token);
                await popupTask;
                _spinStopFooter?.ToIdleSpin();
                return _size[selection];
            }
            catch (OperationCanceledException)
            {
                _spinStopFooter?.ToIdleSpin();
            }
            catch (Exception)
            {
                _spinStopFooter?.ToIdleSpin();
            }
            finally
            {
                if (isAcquired)
                {
                    _semaphoreSlim.Release();
                }
            }

            // Reached only after cancellation or an exception, so 0 means no size was chosen.
            return 0;
        }
    }
}
