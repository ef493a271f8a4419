/*
 * Worker that plays the sticky tall-wild animation when the current spin model reports any
 * free-spin tall-wild feature entries, and otherwise completes at once.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot401.Features.StickyTallWild.Controller;
using TelmeRia.Slot.Slot.Slot401.Model;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot401.Workers
{
    public class Slot401StickyTallWildIconAnimationWorker : IWorker
    {
        readonly Slot401StickyTallWildController _stickyTallWildAnimationController;
        readonly IResponseProvider<Slot401MaasSpinModel> _responseProvider;
        readonly IStageHolder _stageHolder;
        
        public Slot401StickyTallWildIconAnimationWorker(
            Slot401StickyTallWildController stickyTallWildAnimationController,
            IResponseProvider<Slot401MaasSpinModel> responseProvider,
            IStageHolder stageHolder)
        {
            _stickyTallWildAnimationController = stickyTallWildAnimationController;
            _responseProvider = responseProvider;
            _stageHolder = stageHolder;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // An empty FreeSpinTallWildSymbolFeatureActive collection means there is no animation,
            // so a completed task is returned.
            if (!_responseProvider.Current.FreeSpinTallWildSymbolFeatureActive.Any())
            {
                return Task.CompletedTask;
            }
            
            // The current stage's cancellation token is passed to the controller instead of the
            // token given to DoWorkAsync.
            return _stickyTallWildAnimationController.AnimateTallWildSymbolAsync(_stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
