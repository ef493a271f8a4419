/*
 * Connects the sticky-icons controller to game state machine events. It initializes on InitGame,
 * prepares fly icons after a request, shows sticky icons around Stop once respins have run, and
 * unsticks them on an End message. Subscribe and Unsubscribe attach and detach the same four
 * handlers, so they must be called in pairs.
 */
namespace TelmeRia.Slot.Slot.Slot253.Sticky
{
	using Components;
	using Core.BaseGame.GenericStateMachine;
	using Core.BaseGame.GameStateMachine.States;
	using Core.ReelNetAPI;
	using Core.EventArgs.FreeSpins;
	using Shared.Slot.SlotCommon.GameStateMachine;
	using Slots.Common;

	public class Slot253StickyIconsComponent : ListenerSlotComponent, IListener<End>
	{
		private readonly IStickyIconsController _controller;
		private readonly IGameStateMachine<SpinResponse> _stm;

		public Slot253StickyIconsComponent(IGameStateMachine<SpinResponse> stm, IStickyIconsController controller)
		{
			_stm = stm;
			_controller = controller;
		}

		public override void Subscribe()
		{
			base.Subscribe();
			_stm.GetInitGame().ParamedEntered += OnInitGame;
			_stm.GetMakeRequest().ParamedEntered += AfterMakeRequest;
			_stm.GetStop().ParamedEntered += OnSlotStop;
			_stm.GetStop().ParamedExited += AfterSlotStop;
		}

		public override void Unsubscribe()
		{
			_stm.GetInitGame().ParamedEntered -= OnInitGame;
			_stm.GetMakeRequest().ParamedEntered -= AfterMakeRequest;
			_stm.GetStop().ParamedEntered -= OnSlotStop;
			_stm.GetStop().ParamedExited -= AfterSlotStop;
			base.Unsubscribe();
		}


		private void AfterMakeRequest(SpinResponse current, SpinResponse previous)
		{
			// && binds tighter than ||. This fires when respins have just run out (previous 1,
			// current 0), or whenever the current response has any total free spins.
			if (previous.ReSpinCount > 0 && current.ReSpinCount == 0 || current.TotalFreeSpins > 0)
			{
				_controller.PrepareFlyIcons();
			}
			
		}

		private void OnSlotStop(SpinResponse current, SpinResponse previous)
		{
			if (previous.ReSpinCount > 0 && current.ReSpinCount == 0)
			{
				_controller.ShowStickyIcons();
			}
		}

		private void OnInitGame(SpinResponse current, SpinResponse previous)
		{
			_controller.Initialize();
		}

		private void AfterSlotStop(SpinResponse current, SpinResponse previous)
		{
			// This fires for any previous count above zero, even while respins continue. On the
			// last respin (previous 1, current 0), ShowStickyIcons runs on both Stop entry and
			// Stop exit.
			if (previous.ReSpinCount > 0) 
			{
				_controller.ShowStickyIcons();
			}
		}

		public void Handle(End message)
		{
            _controller.UnstickIcons();
		}
	}
}
