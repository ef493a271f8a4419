/*
 * Total-win digit animation for free spins that skips bonus spins. Initialize fetches the machine
 * slot state and attaches the free-spin start, free-spin stop and make-request handlers. Run
 * starts the digit animation with FreeSpinsAmount only during regular free spins that are not
 * bonus spins, and only when the last response has a win amount or a free-spins minimal win above
 * zero. Unsubscribe detaches these handlers only when Initialize has stored a slot state.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot322.FreeSpins
{
	internal class Slot322TotalWinAnimationComponentNew : TotalWinAnimationComponentNew
	{
		private readonly ICondition _isBonusSpin;
		private readonly IGameStateMachine<SpinResponse> _gameStateMachine;

		public Slot322TotalWinAnimationComponentNew(
			IFooterWithTotalWin footer,
			IFooterFreeSpinsTotalWinController totalWinController,
			IFaceliftFeatureChecker faceliftFeatureChecker,
			IConditionProvider conditionProvider,
			IGameStateMachine<SpinResponse> gameStateMachine)
			: base(
				footer,
				totalWinController,
				faceliftFeatureChecker)
		{
			_gameStateMachine = gameStateMachine;
			_isBonusSpin = conditionProvider.GetCondition<ICondition>("IsBonusSpin");
		}

		public override void Initialize()
		{
			_slotState = MachineEnvironment.SlotState;
			_slotState.StartGeneralFreeSpins += OnStartGeneralFreeSpins;
			_slotState.StopGeneralFreeSpins += OnStopGeneralFreeSpins;
			_gameStateMachine.GetMakeRequest().ParamedEntered += MakeRequestOnParamedEntered;
		}

		public override void Run(Awaiter<bool> awaiter)
		{
			var isBonusSpin = _isBonusSpin.IsSatisfied();

			// Both conditions must hold: if either regular free spins are off or the "IsBonusSpin"
			// condition holds, no animation starts.
			if (_slotState.IsRegularFreespins && !isBonusSpin)
			{
				SpinResponse response = LastResponse;
				if (response.WinAmount > 0L || response.FreeSpinsMinimalWin > 0L)
				{
					_totalWinController.StartDigitAnimation(FreeSpinsAmount);
				}
			}
		}

		public override void Unsubscribe()
		{
			// If Initialize never ran, _slotState is null, nothing was attached, and only the base
			// unsubscription runs.
			if (_slotState != null)
			{
				_slotState.StartGeneralFreeSpins -= OnStartGeneralFreeSpins;
				_slotState.StopGeneralFreeSpins -= OnStopGeneralFreeSpins;
				_gameStateMachine.GetMakeRequest().ParamedEntered -= MakeRequestOnParamedEntered;
			}

			base.Unsubscribe();
		}
	}
}
