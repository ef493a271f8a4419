/*
 * Slot-specific puzzle panel component that shows no tooltip, reports wins from the current spin
 * response, and delays the base start-up. SendWinMessage posts a Win event with the current
 * response's win amount and free-spins amount. SlotStarted waits BonusRestoreDelay on the game
 * timer before running the base SlotStarted. If the stage is cancelled during the wait, the base
 * step is skipped.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.PuzzleFeature;
using TelmeRia.Shared.Slot.Components.PuzzleFeature.Panel;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.SlotCommon.Slot282.Puzzle;
using TelmeRia.Slot.Components.ProgressPanel;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot282.Puzzle
{
    internal class Slot282PuzzleProgressPanelComponent : PuzzleProgressPanelComponent
    {
        private readonly Slot282PuzzleConfig _puzzleConfig;

        private readonly IStageHolder _stageHolder;

        private readonly IEventAggregator _eventAggregator;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot282PuzzleProgressPanelComponent(PuzzleProgressPanel progressPanel, Slot282PuzzleConfig puzzleConfig, IStageHolder stageHolder,
            ISlotBonus progressBonus, IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider,
            IPuzzleFeatureActivationFactory featureActivationFactory, IConditionProvider conditionProvider) : base(progressPanel, progressBonus,
                                featureActivationFactory, conditionProvider)
        {
            _puzzleConfig = puzzleConfig;
            _stageHolder = stageHolder;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
        }

        protected override ControlNode? GetTooltip()
        {
            // Returning null means the panel has no tooltip node.
            return null;
        }

        protected override void SendWinMessage()
        {
            // The returned task is not awaited, so this method returns without waiting for
            // listeners.
            _eventAggregator.SendMessageAsync(new Win(_responseProvider.Current.WinAmount, _responseProvider.Current.FreeSpinsAmount));
        }

        /// <summary>
        /// Because this is async void, the caller returns before the delay ends.
        /// </summary>
        protected override async void SlotStarted()
        {
            try
            {
                await GameTimer.Wait(_puzzleConfig.BonusRestoreDelay, token: _stageHolder.CurrentStage.StageCancellationToken);
                base.SlotStarted();
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
