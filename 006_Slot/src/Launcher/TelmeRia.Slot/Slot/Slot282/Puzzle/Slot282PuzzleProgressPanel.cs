/*
 * Puzzle progress panel that overrides popup creation so the panel opens this slot's popup type,
 * created and initialized through the machine environment's UI control factory.
 */
using TelmeRia.Shared.Slot.Components.PuzzleFeature.Panel;
using TelmeRia.Shared.Slot.Components.PuzzleFeature.Popup;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.ProgressPanel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot282.Puzzle
{
    internal class Slot282PuzzleProgressPanel : PuzzleProgressPanel
    {
        /// <summary>
        /// The progressive picture count defaults to two; all arguments pass straight to the base
        /// panel.
        /// </summary>
        public Slot282PuzzleProgressPanel(PuzzleProgressPanelView view, ISlotStateProvider stateProvider, List<int> progressIcons, int featureEngineIndex,
            int progressivePicturesCount = 2) : base(view, stateProvider, progressIcons, featureEngineIndex, progressivePicturesCount)
        {
        }

        protected override async Task<PuzzleProgressPopup> CreatePuzzlePopupAsync()
        {
            return await _parameters.MachineEnvironment.SlotUiControlFactory
                .CreateAndInitializeAsync<Slot282PuzzleProgressPopup>();
        }
    }
}
