/*
 * Runs the flying-pepper feature for one spin: the fly-to-bottle sequence and the sticky-wild
 * sequence start together. The bottle progress update is added only when the "IsFirstReSpin"
 * condition is not satisfied. Progress data is fetched separately for each use.
 */
using Slots.Common.StagesBase;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Controller;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Data;

namespace TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers
{
    public class Slot349FlyingPeppersFacade
    {      
        private readonly Slot349FlyingPeppersController _flyingPeppersController;
        private readonly Slot349ProgressController _progressController;
        private readonly ISlot349ProgressDataProvider _dataProvider;
        private readonly IStageHolder _stageHolder;
        private ICondition _isRs;

        public Slot349FlyingPeppersFacade(
            Slot349FlyingPeppersController flyingPeppersController,
            Slot349ProgressController progressController, ISlot349ProgressDataProvider dataProvider,
            IStageHolder stageHolder, IConditionProvider conditionProvider)
        {
            _flyingPeppersController = flyingPeppersController;
            _progressController = progressController;
            _dataProvider = dataProvider;
            _stageHolder = stageHolder;
            // The condition is looked up once at construction and checked again on every run.
            _isRs = conditionProvider.GetCondition<ICondition>("IsFirstReSpin");
        }
        
        public async Task ExecuteAsync(CancellationToken token)
        {
            // The fly phase is cancelled by the current stage's token, while the sticky-wild phase
            // uses the caller's token. WhenAll completes only when both have finished.
            await Task.WhenAll(
                    _flyingPeppersController.FlyIconsAsync(_dataProvider.GetData(), _stageHolder.CurrentStage.StageCancellationToken),
                    _flyingPeppersController.AnimateIcons(token))
                .ConfigureAwait(false);

            if (!_isRs.IsSatisfied())
            {
                // Fetches the data again instead of reusing the earlier result, so it reflects the
                // responses current at this point.
                await _progressController.UpdateProgressAsync( _dataProvider.GetData(),_stageHolder.CurrentStage.StageCancellationToken);
            }
        }
    }
}
