/*
 * Creates the tooltip popup, posts its two state events to it, and shows it on the current stage's
 * screen with ShowPopupV3Async rather than the modal call.
 */
using System.Threading.Tasks;
using Monosyne;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot270.Popups
{
    /// <summary>
    /// Opens the tooltip that shows whether the watermark feature is active at the bet just chosen.
    /// </summary>
    public class Slot270TooltipPopupController
    {
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly IStageHolder _stageHolder;

        public Slot270TooltipPopupController(ISlotUiControlFactory uiControlFactory, IStageHolder stageHolder)
        {
            _uiControlFactory = uiControlFactory;
            _stageHolder = stageHolder;
        }

        /// <summary>
        /// Slot270TooltipPopupComponent calls this with "anim" and either "active" or "inactive",
        /// and it does not await the returned task.
        /// </summary>
        public async Task ShowPopupAsync(string state, string animationState)
        {
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            var popup = await _uiControlFactory.CreateAndInitializeAsync<Slot270TooltipPopup>(token);
            // state is posted first and animationState second, in the order
            // Slot270TooltipPopup.Init uses.
            popup.Init(state, animationState);

            // The task stays pending until the screen's show task finishes; a caller that ignores
            // it does not wait for the tooltip.
            await _stageHolder.CurrentStage.Screen.ShowPopupV3Async<Unit>(popup, token);
        }
    }
}
