/*
 * Runs the Slot180 progress bonus as a popup. Run(averageBet) builds and shows the scatter popup,
 * waits for its Finished event and copies the pick and win into a ProgressBonusResult.
 * ShowFinishPopupAsync then plays the finish popup and waits for the close, using the popup and
 * close source set by the last Run(averageBet).
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components.ProgressPanel;
using Monosyne.Components;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.UI;

namespace TelmeRia.Slot.Slot.Slot180.ProgressPanel
{
    internal partial class Slot180ProgressBonus : ProgressBonus
    {
        private TaskCompletionSource<bool> _bonusPopupCloseTcs;
        private Slot180ScatterPopup _popup;

        public Slot180ProgressBonus(IEventAggregator eventAggregator, int minigameId)
            : base(eventAggregator)
        {
            WithBonusId(minigameId);
        }

        /// <summary>
        /// The spin-result path returns an empty result; the bonus runs only through
        /// Run(averageBet).
        /// </summary>
        public override Task<ProgressBonusResult> Run(SpinResult spinResult)
        {
            return Task.FromResult(new ProgressBonusResult());
        }

        public async Task<ProgressBonusResult> Run(double averageBet)
        {
            _popup = CreatePopup(averageBet);
            _popup.Initialize();
            var result = new ProgressBonusResult();
            _bonusPopupCloseTcs = new TaskCompletionSource<bool>();
            var itemClickedTcs = new TaskCompletionSource<bool>();
            // The close source travels with the show event, so ShowFinishPopupAsync ends only when
            // whoever receives the event completes it.
            EventAggregator.SendMessage(new SlotEvents.ShowPopupV3Event(_popup.Scene, _bonusPopupCloseTcs));
            _popup.Finished += e =>
            {
                result.ScatterInfo = e.SelectedInfo;
                result.Win = e.TotalWin;
                result.ProgressivePrize = e.TotalWin;
                itemClickedTcs.SetResult(true);
            };
            await itemClickedTcs.Task;
            return result;
        }

        public async Task ShowFinishPopupAsync()
        {
            await _popup.ShowFinishPopupAsync();
            await _bonusPopupCloseTcs.Task;
        }
    }
}
