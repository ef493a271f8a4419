namespace TelmeRia.Slot.Slot.Slot269.Sticky
{
	using Components;
	using Core.BaseGame.GenericStateMachine;
	using Core.BaseGame.GameStateMachine.States;
	using Core.ReelNetAPI;
	using Core.EventArgs.FreeSpins;
	using Shared.Slot.SlotCommon.GameStateMachine;
	using Slot253.Sticky;
	using Slots.Common;

	/// <summary>
	/// The chips that stick to 269's reels during its re-spins, as 253's sticky icons component does: the controller
	/// (Slot269StickyIconsController) starts with the game, prepares the chips that fly when the re-spins end or free
	/// spins run, shows the chips that stuck as a re-spin stops, and lets them go at the end.
	/// </summary>
	public class Slot269StickyIconsComponent : ListenerSlotComponent, IListener<End>
	{
		private readonly IStickyIconsController _controller;
		private readonly IGameStateMachine<SpinResponse> _stm;

		public Slot269StickyIconsComponent(IGameStateMachine<SpinResponse> stm, IStickyIconsController controller)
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

		private void OnInitGame(SpinResponse current, SpinResponse previous)
		{
			_controller.Initialize();
		}

		private void AfterMakeRequest(SpinResponse current, SpinResponse previous)
		{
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

		private void AfterSlotStop(SpinResponse current, SpinResponse previous)
		{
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
