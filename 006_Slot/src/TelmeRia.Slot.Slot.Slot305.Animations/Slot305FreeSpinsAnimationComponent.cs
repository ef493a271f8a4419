/*
 * Builds the free-spin line-win and scatter-win animation actions for the multi-engine free-spin
 * component. It does this by handing Slot305ActionProvider's async methods to LazyTaskAction along
 * with the current stage's cancellation token.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot305.Animations.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot305.Animations
{
    internal class Slot305FreeSpinsAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        private readonly IStageHolder _stageHolder;
        private readonly Slot305ActionProvider _winActionProvider;

        public Slot305FreeSpinsAnimationComponent(IStageHolder stageHolder, 
                                                  Slot305ActionProvider winActionProvider)
        {
            _stageHolder = stageHolder;
            _winActionProvider = winActionProvider;
        }

        /// <summary>
        /// The provider method is passed as a delegate and is not called here. The token is read
        /// from CurrentStage when this action is built, so it belongs to the stage that is active
        /// at that moment.
        /// </summary>
        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
        {
            return new LazyTaskAction(_winActionProvider.PlayFreeSpinsWinLinesAsync, _stageHolder.CurrentStage.StageCancellationToken);
        }

        protected override AbstractIntervalAction CreateScatterAnimation(SpinResponse response)
        {
            return new LazyTaskAction(_winActionProvider.PlayFreeSpinsScatterWinLinesAsync, _stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
