/*
 * Connects game state machine events and free-spin messages to the slot switcher. Initialize
 * builds the switcher and flips to the layout that matches the last spin's free-spin count.
 * Scatter entry and the approach to the end of free spins mark the slot busy. Closing the
 * free-spins start popup and leaving the end-of-free-spins state flip the layout, using the
 * current response's free-spin count. While a flip runs, the footer shows the busy spin state.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.SoundEvents;
using TelmeRia.Slot.Footer;
using Slots.Common;
using System;

namespace TelmeRia.Slot.Slot.Slot143.SlotSwitching
{
    internal class Slot143FreeSpinsComponent : ListenerSlotComponent, IListener<StartFreeSpinsClose>
    {
        private readonly FooterComponent _footer;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        private Slot143SlotSwitcher _slotSwitcher;

        public event System.Action OnSlotReady;
        /// <summary>
        /// Reads the switcher created in Initialize, so it is only meaningful after Initialize has
        /// run.
        /// </summary>
        public bool IsSlotReady => _slotSwitcher.IsSlotReady;

        public Slot143FreeSpinsComponent(FooterComponent footer, IResponseProvider<SpinResponse> responseProvider, IGameStateMachine<SpinResponse> stateMachine)
        {
            _footer = footer;
            _responseProvider = responseProvider;
            _stateMachine = stateMachine;
        }

        public override void Initialize()
        {
            base.Initialize();
            var multiReelEngines = (MultiEngineMachineEnvironment)MachineEnvironment;
            _slotSwitcher = new Slot143SlotSwitcher(MachineEnvironment.SlotScene, multiReelEngines.MultiReelEngines, MachineEnvironment.SoundsScene);
			// Re-raises the switcher's readiness as this component's event, which the switching
			// helper listens to.
			_slotSwitcher.OnSlotReady += ()=> OnSlotReady?.Invoke();
            // Restores the right reel layout when a session resumes mid free spins; a count of 0
            // selects the base game slot.
            FlipSlot(MachineEnvironment.ResponseWrapper.GameResponse.lastSpinResult.freeSpins);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetEndOfFreeSpins().Exited += OnFreeSpinsEnded;
            _stateMachine.GetScatter().ParamedEntered += ScatterParamedEntered;
            _stateMachine.GetEndOfFreeSpins().Entering += OnEndOfFreeSpinsEntering;
        }
        public override void Unsubscribe()
        {
            _stateMachine.GetEndOfFreeSpins().Exited -= OnFreeSpinsEnded;
            _stateMachine.GetScatter().ParamedEntered -= ScatterParamedEntered;
            _stateMachine.GetEndOfFreeSpins().Entering -= OnEndOfFreeSpinsEntering;
            base.Unsubscribe();
        }

        private void ScatterParamedEntered(SpinResponse current, SpinResponse previous) => SetSlotBusy();

        private void OnEndOfFreeSpinsEntering() => SetSlotBusy();

        public void Handle(StartFreeSpinsClose message) => FlipSlot(_responseProvider.Current.FreeSpins.Count);

        private void OnFreeSpinsEnded() => FlipSlot(_responseProvider.Current.FreeSpins.Count);

        /// <summary>
        /// The footer is set back to idle only after the engine switch and its animations have
        /// finished.
        /// </summary>
        private async void FlipSlot(int freeSpinsCount)
        {
            _footer.Footer.ToBusySpin();
            await _slotSwitcher.SwitchEngines(freeSpinsCount);
            _footer.Footer.ToIdleSpin();
        }

        private void SetSlotBusy() => _slotSwitcher.SetSlotBusy();
    }
}
