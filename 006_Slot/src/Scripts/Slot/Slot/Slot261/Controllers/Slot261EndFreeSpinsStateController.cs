/*
 * Handles entry into the EndOfFreeSpins state. It first clears the drawn win lines, then runs the
 * progress facade's state update as an asynchronous step. The token for that step comes from the
 * current stage. Because both steps sit in a SeriesAction, the update starts only after the lines
 * are cleared.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Slot.Slot.Slot261.Progress;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot261.Controllers
{
    public class Slot261EndFreeSpinsStateController : StateMachineStateControllerBase
    {
        private readonly IReelsLinesObject _lineRenderer;
        private readonly Slot261ProgressFacade _progressFacade;
        private readonly IStageHolder _stageHolder;

        protected override string StateName => "EndOfFreeSpins";

        public Slot261EndFreeSpinsStateController(IReelsLinesObject lineRenderer, Slot261ProgressFacade progressFacade, 
            IStageHolder stageHolder)
        {
            _lineRenderer = lineRenderer;
            _progressFacade = progressFacade;
            _stageHolder = stageHolder;
        }

        internal override AbstractIntervalAction GetStateEnterAction()
        {
            return new SeriesAction(
                new FuncIntervalAction(_lineRenderer.DrawableLines.Clear),
                new LazyTaskAction(t => _progressFacade.UpdateStateAsync(), _stageHolder.CurrentStage.StageCancellationToken));
        }
    }
}
