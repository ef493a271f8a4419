/*
 * Handles entry into the Scatter state by running the scatter game controller's PlayAsync as a
 * task action. The stage cancellation token is read when the enter action is built, and PlayAsync
 * starts only when that action runs.
 */
using System.Threading;
using TelmeRia.Core.Actions;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Slot.Slot.Slot261.ScatterGame;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot261.Controllers
{
    public class Slot261ScatterStateController : StateMachineStateControllerBase
    {
        private readonly Slot261ScatterGameController _controller;
        private readonly IStageHolder _stageHolder;

        protected override string StateName => "Scatter";

        public Slot261ScatterStateController(Slot261ScatterGameController controller, IStageHolder stageHolder)
        {
            _controller = controller;
            _stageHolder = stageHolder;
        }

        internal override AbstractIntervalAction GetStateEnterAction()
        {
            CancellationToken token = _stageHolder.CurrentStage.StageCancellationToken;
            return new LazyTaskAction(_controller.PlayAsync, token);
        }
    }
}
