/*
 * Sticky-wild component whose subscriptions replace the base class's. It listens to the
 * make-request and free-spin-recovery entered events and to the end-of-free-spins exited event,
 * without calling the base Subscribe or Unsubscribe.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot129;

namespace TelmeRia.Slot.Slot.Slot148.Sticky
{
	internal class Slot148StickyWildComponent : Slot129StickyWildComponent
	{
		public Slot148StickyWildComponent(BaseStickyWildHelper helper)
			: base(helper)
		{
		}

		public override void Subscribe()
		{
			base.GameStateMachine.MakeRequest.ParamedEntered += MakeRequestOnParamedEntering;
			base.GameStateMachine.FreeSpinRecovery.ParamedEntered += FreeSpinRecoveryParamedEntered;
			base.GameStateMachine.EndOfFreeSpins.ParamedExited += EndFreeSpin;
		}

		public override void Unsubscribe()
		{
			if (base.GameStateMachine != null)
			{
				base.GameStateMachine.MakeRequest.ParamedEntered -= MakeRequestOnParamedEntering;
				base.GameStateMachine.FreeSpinRecovery.ParamedEntered -= FreeSpinRecoveryParamedEntered;
				base.GameStateMachine.EndOfFreeSpins.ParamedExited -= EndFreeSpin;
			}
		}

		protected override bool IsStickingActive(SpinResponse current, SpinResponse previous)
		{
			// Sticking also needs a previous response, so it stays inactive when previous is null,
			// even if the helper reports the feature active.
			return _helper.IsActive(current) && previous != null;
		}
	}
}
