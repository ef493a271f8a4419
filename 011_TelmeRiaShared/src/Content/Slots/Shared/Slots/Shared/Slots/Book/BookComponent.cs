/*
 * Slot component that wires the book feature into the game. Subscribe enables button click
 * forwarding, connects it to the open-popup controller and listens for entry into the Idle
 * response state. Unsubscribe undoes these in reverse order. On Idle entry it may first show the
 * page-completed popup for the current free spin mode, and then it opens the book popup.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot;
using TelmeRia.Slot.Components;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.Book
{
    // Глобальный компонент для работы с фичей book of week
    internal class BookComponent : SlotComponent
    {
        private readonly IStageHolder _stageHolder;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly BookOpenPopupController _bookOpenPopupController;
        private readonly IBookFeatureEnablingDataProvider _bookEnablingDataProvider;
        private readonly BookButtonController _bookButtonController;
        private readonly IBookPageCompletedDataProvider _pageCompletedDataProvider;
        private readonly BookCompletePagePopupController _completePagePopupController;

        public BookComponent(IStageHolder stageHolder,
            IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider,
            BookOpenPopupController bookOpenPopupController,
            IBookFeatureEnablingDataProvider bookEnablingDataProvider,
            BookButtonController bookButtonController,
            IBookPageCompletedDataProvider pageCompletedDataProvider,
            BookCompletePagePopupController completePagePopupController)
        {
            _stageHolder = stageHolder;
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
            _bookOpenPopupController = bookOpenPopupController;
            _bookEnablingDataProvider = bookEnablingDataProvider;
            _bookButtonController = bookButtonController;
            _pageCompletedDataProvider = pageCompletedDataProvider;
            _completePagePopupController = completePagePopupController;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Click forwarding is enabled here. While the book popup is open,
            // BookOpenPopupController detaches its own handler from this event and reattaches it
            // afterwards.
            _bookButtonController.SubscribeOpenBookButtonClicked();

            _bookButtonController.OpenBookButtonClicked += _bookOpenPopupController.OnBookButtonClicked;
            // Unsubscribe removes this handler from the state obtained with the same "Idle" name.
            _stateMachine.GetResponseState("Idle").Entering += OnIdleEntering;
        }

        public override void Unsubscribe()
        {
            _bookButtonController.UnsubscribeOpenBookButtonClicked();

            _bookButtonController.OpenBookButtonClicked -= _bookOpenPopupController.OnBookButtonClicked;
            _stateMachine.GetResponseState("Idle").Entering -= OnIdleEntering;
            base.Unsubscribe();
        }

        /// <summary>
        /// This handler is async void, so the state machine raising Entering does not wait for
        /// either popup to close.
        /// </summary>
        private async void OnIdleEntering()
        {
            // Both guards must pass: a previous response must exist, and the enabling provider
            // must ask for the book on idle. Otherwise neither popup is shown.
            if (_responseProvider.Previous == null)
            {
                return;
            }

            if (!_bookEnablingDataProvider.IsBookShouldBeOpenedOnSlotIdleEntered)
            {
                return;
            }

            // The stage token is read once, before the first await. The book popup uses it even if
            // the stage changes while the completion popup is open.
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            var isSuperFreeSpinsAppear = _responseProvider.Current.IsSuperFreeSpinsAppear();
            // The completion popup is skipped whenever super free spins appear in the current
            // response, even if the page is complete. The free spin mode id, as a string, selects
            // the page: mode 3 shows the child with id "3".
            if (_pageCompletedDataProvider.IsPageCompletedPopupNeeded(_responseProvider.Current.freeSpinModeId) &&
                !isSuperFreeSpinsAppear)
            {
                await _completePagePopupController.ShowPopupAsync("show", _responseProvider.Current.freeSpinModeId.ToString());
            }

            // Runs after the completion popup closes, or straight away when that popup was
            // skipped.
            await _bookOpenPopupController.ShowBookPopupAsync(token);
        }
    }
}
