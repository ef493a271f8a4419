/*
 * Specializes the puzzle progress panel component so the base bonus flow runs only when the
 * progress result reports a bonus. Otherwise it sends a PopupIsClosed message straight away in
 * place of that flow.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.PuzzleFeature;
using TelmeRia.Shared.Slot.Components.PuzzleFeature.Panel;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components.ProgressPanel;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using IConditionProvider = TelmeRia.Core.Conditions.IConditionProvider;

namespace TelmeRia.Slot.Slot.Slot185.Progress
{
    // ReSharper disable once InconsistentNaming
    internal class Slot185PuzzleProgressPanelComponent : PuzzleProgressPanelComponent
    {
        private readonly IEventAggregator _eventAggregator;

        public Slot185PuzzleProgressPanelComponent(
            PuzzleProgressPanel progressPanel,
            ISlotBonus progressBonus,
            IPuzzleFeatureActivationFactory featureActivationFactory,
            IEventAggregator eventAggregator,
            IConditionProvider conditionProvider) 
            : base(progressPanel, progressBonus, featureActivationFactory, conditionProvider)
        {
            _eventAggregator = eventAggregator;
        }

        protected override async Task ProgressBonus(ProgressResult progressResult, ProgressiveState progressiveDto)
        {
            if (progressResult.IsBonus)
            {
                await base.ProgressBonus(progressResult, progressiveDto);
            }
            else
            {
                // Sent synchronously through the aggregator given to the constructor; no part of
                // the base bonus path runs in this branch.
                _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            }
        }
    }
}
