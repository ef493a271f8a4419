/*
 * Adapts the multi-engine regular-spin animation to this slot by sending start spin and win-line
 * playback through Slot305ActionProvider. Each hook wraps a provider method in a LazyTaskAction
 * along with the current stage's cancellation token. The method is passed as a delegate, not
 * called here.
 */
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot305.Animations.Actions;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot305.Animations
{
    internal class Slot305RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        private readonly IStageHolder _stageHolder;
        private readonly Slot305ActionProvider _winActionProvider;
        
        public Slot305RegularSpinAnimationComponent(IStageHolder stageHolder, Slot305ActionProvider winActionProvider)
        {
            _stageHolder = stageHolder;
            _winActionProvider = winActionProvider;
        }

        /// <summary>
        /// Runs one WaitForSlotStop per engine inside a single parallel action built over all
        /// engines.
        /// </summary>
        protected override AbstractIntervalAction WaitSlotAction
        {
            get
            {
                return MultiEngineUtils.CreateAllEnginesParallelAction
                    (_reelEngines, i => new WaitForSlotStop(_reelEngines[i]));
            }
        }
        
        protected override AbstractIntervalAction CreateStartSpinAnimation()
        {
            // The token is read when this hook runs, so it belongs to the stage that is current at
            // that moment.
            return new LazyTaskAction(_winActionProvider.StartSpinAsync, _stageHolder.CurrentStage.StageCancellationToken);
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // The provider reads per-engine win lines from its response holder rather than from
            // this response.
            return new LazyTaskAction(_winActionProvider.PlayRegularWinLinesAsync, _stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
