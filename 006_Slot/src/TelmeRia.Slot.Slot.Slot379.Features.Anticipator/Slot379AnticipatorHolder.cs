/*
 * Keeps at most one live reel anticipation controller and lets callers start or stop it directly
 * or as interval actions in action sequences. Each start first ends the previous controller. It
 * then builds a fresh one for the given reel against the current stage's cancellation token,
 * creates its anticipator and starts it.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Actions;
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Slot.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot379.Features.Anticipator
{
    public class Slot379AnticipatorHolder
    {
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IStageHolder _stageHolder;
        private ReelAnticipatorController _anticipator;

        public Slot379AnticipatorHolder(IAnticipationProvider anticipationProvider, IStageHolder stageHolder)
        {
            _anticipationProvider = anticipationProvider;
            _stageHolder = stageHolder;
        }

        public bool HasAnticipation(int reelIndex)
        {
            return _anticipationProvider.HasAnticipation(reelIndex);
        }

        public AbstractIntervalAction GetStartAnticipatorAsyncAction(int reelIndex)
        {
            // The start runs as a task when the action executes. The stage cancellation token is
            // read here, when the action is built, not when it runs.
            return new LazyTaskAction(token => StartAnticipatorAsync(reelIndex, token),
                _stageHolder.CurrentStage.StageCancellationToken);
        }

        public AbstractIntervalAction GetStopAnticipatorAction()
        {
            return new FuncIntervalAction(StopAnticipator, true);
        }
 
        public async Task StartAnticipatorAsync(int reelIndex, CancellationToken token)
        {
            StopAnticipator();
            InitAnticipator(reelIndex);
            await _anticipator.TryCreateAnticipatorAsync().WithCancellation(token);
            _anticipator.TryStartAnticipation();
        }

        public void StopAnticipator()
        {
            _anticipator?.TryEndAnticipation();
            // Clearing the field makes repeated stops do nothing, since the null-conditional call
            // skips a missing controller.
            _anticipator = null;
        }

        private void InitAnticipator(int reelIndex)
        {
            var builder = new ReelAnticipationBuilder(reelIndex, BuildType.ByReel);
            builder.Initialize(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken);
            _anticipator = builder.GetBuiltController();
        }
    }
}
