/*
 * Drives the Slot190 progress panel from server progressive state: the converter turns a state
 * into view data and the view animates it. Initialize must run first, because it sets up the view
 * before calling ChangeLevel. ChangeLevel rebuilds the converter's checkpoint context, which every
 * later Convert call reads.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot190.ProgressPanel
{
    internal class Slot190ProgressPanel: ProgressPanel<Slot190ProgressPanelView>
    {
        private readonly Slot190ProgressiveStateConverter _converter;

        public Slot190ProgressPanel(Slot190ProgressPanelView view, List<int> progressIcons, Slot190ProgressiveStateConverter converter) : base(view, progressIcons)
        {
            _converter = converter;
        }

        public override void Initialize(ProgressiveState state, MachineEnvironment machineEnvironment)
        {
            ProgressPanelViewParameters parameters = new ProgressPanelViewParameters(machineEnvironment);
            _view.Initialize(parameters);
            ChangeLevel(state);
        }

        public void ChangeLevel(ProgressiveState state)
        {
            // Current is the baseline for the next delta in UpdateProgressAsync, so a level change
            // resets it to the new progress.
            Current = state.currentProgress;
            _converter.SetProgressContext(state);
            _view.InitProgress(_converter.Convert(state));
        }

        public override Task<ProgressResult> UpdateProgressAsync(SpinResult spinResult, ProgressiveState state)
        {
            ProgressResult progressResult = new ProgressResult();
            // The bonus path runs only when progress equals progressiveSize exactly, and it leaves
            // Current unchanged.
            if (spinResult.bonus && state.currentProgress == state.progressiveSize)
            {
                progressResult.IsBonus = true;
                return _view.IncrementProgress(_converter.Convert(state, spinResult.FindIcons(_progressIcons)))
                    .ContinueWith(t => progressResult);
            }

            // Example: Current 3 and new progress 5 give delta 2, and Current becomes 5.
            int delta = state.currentProgress - Current;
            Current = state.currentProgress;
            List<IconIndex> progressIcons = spinResult.FindIcons(_progressIcons);
            // Nothing moved and no progress icon landed, so no animation runs.
            if (delta == 0 && progressIcons.Count == 0)
            {
                return Task.FromResult(progressResult);
            }

            // ContinueWith without options yields progressResult whether the animation completed,
            // faulted or was cancelled.
            return _view.IncrementProgress(_converter.Convert(state, progressIcons))
                .ContinueWith(t => progressResult);
        }
    }
}
