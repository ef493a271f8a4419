/*
 * Binds the state named by Slot268ConditionConstants.GoodFortune to an enter action. The action
 * first loads the good fortune content and then plays its animation actions, both through the
 * injected controller.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Slot.Slot.Slot268.Conditions;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>The "GoodFortune" state (269's behaviour's): the good fortune animation is loaded and played.</summary>
    internal class Slot268GoodFortuneStateController : StateMachineStateControllerBase
    {
        private readonly Slot268GoodFortuneController _controller;
        private readonly IStageHolder _stageHolder;

        protected override string StateName => Slot268ConditionConstants.GoodFortune;

        public Slot268GoodFortuneStateController(Slot268GoodFortuneController controller, IStageHolder stageHolder)
        {
            _controller = controller;
            _stageHolder = stageHolder;
        }

        internal override AbstractIntervalAction GetStateEnterAction()
        {
            // SequenceInterval runs the steps in order, so GetAnimationActions is called by the
            // LazyAction only after LoadAsync has finished. The load uses the token of the stage
            // that is current when this action is built.
            return new SequenceInterval(
                new LazyTaskAction(_controller.LoadAsync, _stageHolder.CurrentStage.StageCancellationToken),
                new LazyAction(_controller.GetAnimationActions));
        }
    }
}
