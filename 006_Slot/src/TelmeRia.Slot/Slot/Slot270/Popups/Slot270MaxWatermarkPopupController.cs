/*
 * Creates the max-watermark popup through the UI control factory, posts the requested state to it,
 * then shows it modally on the current stage's screen; the returned task finishes when that show
 * task does.
 */
using System.Threading.Tasks;
using Monosyne;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot270.Popups
{
    /// <summary>
    /// Opens the popup that tells the player the watermarks reached their limit (slot 292's watermark indicator).
    /// </summary>
    public class Slot270MaxWatermarkPopupController
    {
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly IStageHolder _stageHolder;

        public Slot270MaxWatermarkPopupController(ISlotUiControlFactory uiControlFactory, IStageHolder stageHolder)
        {
            _uiControlFactory = uiControlFactory;
            _stageHolder = stageHolder;
        }

        public async Task ShowPopupAsync(string state)
        {
            // Creating and showing the popup both use this one token, read from the current stage
            // before either step starts.
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            var popup = await _uiControlFactory.CreateAndInitializeAsync<Slot270MaxWatermarkPopup>(token);
            // The state is posted before the popup is handed to the screen, so it opens already in
            // that state.
            popup.Init(state);

            // Modal here, whereas the tooltip controller uses ShowPopupV3Async.
            await _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async<Unit>(popup, token);
        }
    }
}
