/*
 * Extends the expandable scatter component with the start-of-free-spins background animation.
 * Initialize finds the "start_fs_bg" control node and registers GetStartFreeSpinsAnimation as the
 * lazy animation of both the recovery-to-free-spins and scatter-to-free-spins transitions. Because
 * a method is registered instead of a ready action, the sequence is built from the node's states
 * when the transition asks for it.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.Lines.Animations;
using Monosyne.Actions.Interval;
using Monosyne.Fsm;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot14
{
	internal class Slot14ScatterAnimationComponent : ExpandableScatterAnimationComponent
	{
		private ControlNode _startFsBg;

		public Slot14ScatterAnimationComponent(IExpandableWildOperations wildOperations)
			: base(wildOperations)
		{
		}

		public override void Initialize()
		{
			base.Initialize();
			_startFsBg = base.MachineEnvironment.SlotScene.FindById<ControlNode>("start_fs_bg");
			base.GameStateMachine.InitToFreeSpinRecovery.SetLazyAnimation(GetStartFreeSpinsAnimation);
			base.GameStateMachine.ScatterToFreeSpin.SetLazyAnimation(GetStartFreeSpinsAnimation);
		}

		private AbstractIntervalAction GetStartFreeSpinsAnimation()
		{
			AbstractIntervalAction enterAction = ((AbstractState)_startFsBg.StateMachine).FindStateById("default").EnterAction;
			AbstractIntervalAction enterAction2 = ((AbstractState)_startFsBg.StateMachine).FindStateById("show").EnterAction;
			// The default state's enter action runs to completion before the show state's starts.
			return new SequenceInterval(enterAction, enterAction2);
		}
	}
}
