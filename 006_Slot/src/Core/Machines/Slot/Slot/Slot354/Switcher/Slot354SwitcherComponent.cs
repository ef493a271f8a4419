/*
 * Switches slot modes in response to state-machine transitions. On entering free spins, from a
 * scatter or from init recovery, it switches to the regular/free-spin mode and refreshes that
 * engine's icons from the current response's view reels. At the end of free spins it switches to
 * the same configured mode without touching the icons. Handlers are attached in Subscribe and
 * detached in Unsubscribe in matching pairs.
 */
namespace TelmeRia.Slot.Slot.Slot354.Switcher
{
	using TelmeRia.Core.BaseGame.GenericStateMachine;
	using TelmeRia.Core.Conditions;
	using TelmeRia.Core.ReelNetAPI;
	using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
	using TelmeRia.Slot.Components;
	using TelmeRia.Slot.Slot.Slot273.Icons;
	using TelmeRia.Slot.Slot.Slot354.Configs;

	using Monosyne.Events;

	public class Slot354SwitcherComponent
		: SlotComponent
	{
		private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly Slot273IconsSwitcher _iconsSwitcher;
		private readonly Slot354SlotSwitcherConfig _switcherConfig;
		private readonly Slot354SlotSwitcher _slotSwitcher;

		private readonly ICondition _freeSpinStartCondition;

		public Slot354SwitcherComponent
		(
			IGameStateMachine<SpinResponse> gameStateMachine,
			IResponseProvider<SpinResponse> responseProvider,
			IConditionProvider conditionProvider,
			Slot273IconsSwitcher iconsSwitcher,
			Slot354SlotSwitcherConfig switcherConfig,
			Slot354SlotSwitcher slotSwitcher
		)
		{
			_gameStateMachine = gameStateMachine;
			_responseProvider = responseProvider;
			_iconsSwitcher = iconsSwitcher;
			_switcherConfig = switcherConfig;
			_slotSwitcher = slotSwitcher;

			// The provider-wrapped "IsFreeSpins" condition, checked without arguments against the
			// current response.
			_freeSpinStartCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
		}

		public override void Initialize()
		{
			base.Initialize();
			// Builds the slot switcher's activation controllers, which any later Switch call
			// relies on.
			_slotSwitcher.Initialize();
		}

		public override void Subscribe()
		{
			base.Subscribe();
			_gameStateMachine.GetInitToFreeSpinRecovery().Triggered += ToFreeSpinModeRecovery;
			_gameStateMachine.GetScatterToFreeSpin().Triggered += ToFreeSpinModeTriggered;
			_gameStateMachine.GetStopToEndFreeSpin().Triggered += ToRegularModeEvent;
		}

		public override void Unsubscribe()
		{
			// Detaches the same three handlers before calling the base, the reverse of Subscribe.
			_gameStateMachine.GetInitToFreeSpinRecovery().Triggered -= ToFreeSpinModeRecovery;
			_gameStateMachine.GetScatterToFreeSpin().Triggered -= ToFreeSpinModeTriggered;
			_gameStateMachine.GetStopToEndFreeSpin().Triggered -= ToRegularModeEvent;
			base.Unsubscribe();
		}

		private void ToFreeSpinModeRecovery(Event obj)
		{
			// The init-to-recovery transition switches modes only if the current response is in
			// free spins.
			if (_freeSpinStartCondition.IsSatisfied())
			{
				ToFreeSpinMode();
			}
		}

		private void ToFreeSpinModeTriggered(Event e)
		{
			ToFreeSpinMode();
		}

		private void ToFreeSpinMode()
		{
			_slotSwitcher.Switch(_switcherConfig.RegularAndFreeSpinSlotMode);
			// The current response's view reels become the engine's icons, so the switched slot
			// shows the reels of the spin that triggered the change.
			_iconsSwitcher.SetCurrentIconsForEngine(_switcherConfig.RegularAndFreeSpinSlotMode,
				_responseProvider.Current.ViewReels);
		}

		private void ToRegularModeEvent(Event obj)
		{
			ToRegularMode();
		}

		private void ToRegularMode()
		{
			_slotSwitcher.Switch(_switcherConfig.RegularAndFreeSpinSlotMode);
		}
	}
}
