/*
 * Shows the additional free-spins background while free-spin recovery is entering; Subscribe adds
 * only that handler and does not call the base Subscribe.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot149.Animations
{
	internal class Slot149AdditionalFreeSpinsBgComponent : AdditionalFreeSpinsBgComponent
	{
		public override void Subscribe()
		{
			base.GameStateMachine.FreeSpinRecovery.Entering += ShowFreeSpinsBg;
		}

		public override void Unsubscribe()
		{
			base.Unsubscribe();
			base.GameStateMachine.FreeSpinRecovery.Entering -= ShowFreeSpinsBg;
		}
	}
}
