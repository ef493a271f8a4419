/*
 * Creates a BookCompletePagePopup through the UI control factory. It puts the popup into the given
 * state with the given page visible, shows it as a modal popup on the current stage's screen and
 * waits until it closes. The stage token is read once and used for both creating and showing the
 * popup.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.Book
{
    public class BookCompletePagePopupController
    {
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly IStageHolder _stageHolder;

        public BookCompletePagePopupController(ISlotUiControlFactory uiControlFactory, IStageHolder stageHolder)
        {
            _uiControlFactory = uiControlFactory;
            _stageHolder = stageHolder;
        }

        public async Task ShowPopupAsync(string state, string pageId)
        {
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            var popup = await _uiControlFactory.CreateAndInitializeAsync<BookCompletePagePopup>(token);
            popup.Init(state, pageId); // Так будут различные состояния у попапа

            await _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async<Unit>(popup, token);
        }
    }
}
