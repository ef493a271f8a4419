/*
 * Adapts the shared puzzle progress panel for this machine. On Initialize it replaces the
 * progressive state's checkpoints with one fixed checkpoint. On each progress update it adds any
 * growth in progress to a shared counter and broadcasts the counter's value. Opening the map is
 * reduced to an already completed task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.PuzzleFeature.Panel;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon.Slot179;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.ProgressPanel;
using Slots.Common;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot185.Progress
{
    // ReSharper disable once InconsistentNaming
    internal class Slot185ProgressPanel : PuzzleProgressPanel
    {
        private readonly Slot185ProgressCounter _progressCounter;
        private IEventAggregator _eventAggregator;

        public Slot185ProgressPanel(
            Slot185ProgressPanelView view,
            ISlotStateProvider stateProvider,
            List<int> progressIcons,
            int featureEngineIndex,
            Slot185ProgressCounter progressCounter,
            int progressivePicturesCount = 2) : base(
                view,
                stateProvider,
                progressIcons,
                featureEngineIndex,
                progressivePicturesCount)
        {
            _progressCounter = progressCounter;
        }

        public override void Initialize(ProgressiveState progressiveState, MachineEnvironment machineEnvironment)
        {
            _eventAggregator = machineEnvironment.EventAggregator;

            // Set before base.Initialize so the base sees only this one checkpoint, placed at
            // int.MaxValue.
            progressiveState.checkpoints = new List<ProgressiveCheckpoint>()
            {
                new ProgressiveCheckpoint()
                {
                    winType = "COLLECT_AVG_BET_MULTIPLIER_PRIZE",
                    coordinate = int.MaxValue
                }
            };
            
            base.Initialize(progressiveState, machineEnvironment);
        }

        public override async Task<ProgressResult> UpdateProgressAsync(SpinResult spinResult, ProgressiveState progressiveState)
        {
            // Measured against Current before the base update runs. For example, currentProgress
            // 12 with Current 9 gives 3, which is added to AvailableProgressAmount; a zero or
            // negative difference adds nothing.
            var diff = progressiveState.currentProgress - Current;
            var result = await base.UpdateProgressAsync(spinResult, progressiveState);
            
            if (diff > 0)
            {
                _progressCounter.AvailableProgressAmount += diff;
            }
            // Sent on every update, even when nothing was added, and not awaited.
            _eventAggregator.SendMessageAsync(new Slot179Events.GemsCountChanged(_progressCounter.AvailableProgressAmount));
            return result;
        }

        protected override Task OnOpenMapRequested(bool openedAutomatically,  ProgressiveState progressiveState)
        {
            return Task.FromResult<object>(null);
        }
    }
}
