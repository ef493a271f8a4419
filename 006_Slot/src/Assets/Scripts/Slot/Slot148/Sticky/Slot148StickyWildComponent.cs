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
			((IResponseState<SpinResponse>)base.GameStateMachine.MakeRequest).ParamedEntered += MakeRequestOnParamedEntering;
			((IResponseState<SpinResponse>)base.GameStateMachine.FreeSpinRecovery).ParamedEntered += FreeSpinRecoveryParamedEntered;
			((IResponseState<SpinResponse>)base.GameStateMachine.EndOfFreeSpins).ParamedExited += EndFreeSpin;
		}

		public override void Unsubscribe()
		{
			if (base.GameStateMachine != null)
			{
				((IResponseState<SpinResponse>)base.GameStateMachine.MakeRequest).ParamedEntered -= MakeRequestOnParamedEntering;
				((IResponseState<SpinResponse>)base.GameStateMachine.FreeSpinRecovery).ParamedEntered -= FreeSpinRecoveryParamedEntered;
				((IResponseState<SpinResponse>)base.GameStateMachine.EndOfFreeSpins).ParamedExited -= EndFreeSpin;
			}
		}

		protected override bool IsStickingActive(SpinResponse current, SpinResponse previous)
		{
			return _helper.IsActive(current) && previous != null;
		}
	}
}
