/*
 * Plugs Slot305 scatter win-line playback into the multi-engine scatter animation flow. The
 * scatter line step becomes a LazyTaskAction that runs the provider's PlayWinLinesAsync on all
 * engines, with the current stage's cancellation token.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot305.Animations.Actions;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot305.Animations
{
    internal class Slot305ScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        private readonly IStageHolder _stageHolder;
        private readonly Slot305ActionProvider _winActionProvider;
        
        public Slot305ScatterAnimationComponent(IStageHolder stageHolder, Slot305ActionProvider winActionProvider)
        {
            _stageHolder = stageHolder;
            _winActionProvider = winActionProvider;
        }

        /// <summary>
        /// Each engine plays a Slot305ScatterLineAction over its own sub win lines, which the
        /// provider takes from its response holder.
        /// </summary>
        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            return new LazyTaskAction(_winActionProvider.PlayWinLinesAsync, _stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
