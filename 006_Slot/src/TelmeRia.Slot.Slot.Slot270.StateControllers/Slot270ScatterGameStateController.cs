/*
 * Gives the "Scatter" state an enter action that awaits the scatter action provider's async work.
 * The current stage's cancellation token is captured when the action is built.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Slot.Slot.Slot270.Transitions;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot270.StateControllers
{
    internal class Slot270ScatterGameStateController : StateMachineStateControllerBase
    {
        private readonly Slot270ScatterActionProvider _scatterActionProvider;
        private readonly IStageHolder _stageHolder;

        protected override string StateName => "Scatter";

        public Slot270ScatterGameStateController(Slot270ScatterActionProvider scatterActionProvider,
                                                 IStageHolder stageHolder)
        {
            _scatterActionProvider = scatterActionProvider;
            _stageHolder = stageHolder;
        }

        internal override AbstractIntervalAction GetStateEnterAction()
        {
            // The provider is called through a lambda, so no scatter work starts until
            // LazyTaskAction runs it with the token it passes in.
            return new LazyTaskAction(
                token => _scatterActionProvider.GetScatterActionsAsync(token),
                _stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
