/*
 * Opens the book popup on a button click or when asked directly, but only while the feature is
 * enabled. While the popup is showing, this controller's click handler is detached from the button
 * controller so further clicks do not start a second popup. The finally block reattaches the
 * handler after the popup closes, is cancelled or throws.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot;
using TelmeRia.Slot.Components;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.Book
{
    public class BookOpenPopupController
    {
        private readonly IStageHolder _stageHolder;
        private readonly IBookController _bookPopupController;
        private readonly IBookFeatureEnablingDataProvider _bookEnablingDataProvider;
        private readonly BookButtonController _bookButtonController;

        public BookOpenPopupController(IStageHolder stageHolder,
            IBookController bookPopupController,
            IBookFeatureEnablingDataProvider bookEnablingDataProvider,
            BookButtonController bookButtonController)
        {
            _stageHolder = stageHolder;
            _bookPopupController = bookPopupController;
            _bookEnablingDataProvider = bookEnablingDataProvider;
            _bookButtonController = bookButtonController;
        }

        /// <summary>
        /// Async void event handler. It reads the stage token at click time, and whoever raises the
        /// event does not wait for the popup.
        /// </summary>
        public async void OnBookButtonClicked()
        {
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            await ShowBookPopupAsync(token);
        }

        public async Task ShowBookPopupAsync(System.Threading.CancellationToken token)
        {
            if (!_bookEnablingDataProvider.IsFeatureEnabled)
            {
                return;
            }

            // Cancellation ends the popup silently. Any other exception propagates, but only after
            // the handler has been reattached.
            try
            {
                _bookButtonController.OpenBookButtonClicked -= OnBookButtonClicked;
                await _bookPopupController.ShowBookPopupAsync(token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                _bookButtonController.OpenBookButtonClicked += OnBookButtonClicked;
            }
        }
    }
}
