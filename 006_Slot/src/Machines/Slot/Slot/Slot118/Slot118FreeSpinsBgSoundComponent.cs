/*
 * Stops the alternative free-spins background music when play moves into the SwitchEngine state
 * from free spins or free-spin recovery, and restarts it when mini slots complete. It hooks
 * transitions and the SwitchEngine state in Initialize and unhooks the same four in Unsubscribe.
 * Two flags carry state between the handlers: _stopAfterSwitch makes the SwitchEngine exit stop
 * the music once more, and _shouldRestoreMusic defers a restart until the next CountUpdate
 * message. Handle(End) clears the pending restart, so no CountUpdate after it starts the music
 * again.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Events.AutoSpinEvents;
using TelmeRia.Slot.Slot.Slot118.Transitions;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Events;
using Slots.Common;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118FreeSpinsBgSoundComponent : AlternativeFreeSpinsBgSoundComponent,
        IListener<CountUpdate>
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        /// <summary>
        /// Set by a Start message or by recovery into SwitchEngine; consumed and cleared the next
        /// time SwitchEngine exits.
        /// </summary>
        private bool _stopAfterSwitch;
        /// <summary>
        /// Set when SwitchEngine exits during auto spins; the next CountUpdate starts the music and
        /// clears it.
        /// </summary>
        private bool _shouldRestoreMusic;

        public Slot118FreeSpinsBgSoundComponent(IGameStateMachine<SpinResponse> stateMachine,
            SlotStateListenerComponent stateListener) : base(stateListener)
        {
            _stateMachine = stateMachine;
        }

        public override void Initialize()
        {
            base.Initialize();

            // The recovery transition is hooked on Finished, not Triggered, so its handler takes
            // no event argument and runs after the transition completes.
            _stateMachine.GetTransition<Slot118FreeSpinRecoveryToSwitchEngine<SpinResponse>>("FreeSpinRecovery",
                "SwitchEngine").Finished += OnFreeSpinRecoveryToSwitchEngineTriggered;
            _stateMachine.GetTransition<Slot118FreeSpinToSwitchEngine<SpinResponse>>("FreeSpin", "SwitchEngine")
                .Triggered += OnFreeSpinToSwitchEngineTriggered;
            _stateMachine
                .GetTransition<Slot118CompleteMiniSlotsToSwitchEngine<SpinResponse>>("CompleteMiniSlots",
                    "SwitchEngine")
                .Triggered += OnCompleteMiniSlotsToSwitchEngineTriggered;
            _stateMachine.GetResponseState("SwitchEngine").Exited += OnSwitchEngineExited;
        }

        public override void Unsubscribe()
        {
            _stateMachine
                .GetTransition<Slot118FreeSpinRecoveryToSwitchEngine<SpinResponse>>("FreeSpinRecovery", "SwitchEngine")
                .Finished -= OnFreeSpinRecoveryToSwitchEngineTriggered;
            _stateMachine.GetTransition<Slot118FreeSpinToSwitchEngine<SpinResponse>>("FreeSpin", "SwitchEngine")
                .Triggered -= OnFreeSpinToSwitchEngineTriggered;
            _stateMachine
                .GetTransition<Slot118CompleteMiniSlotsToSwitchEngine<SpinResponse>>("CompleteMiniSlots",
                    "SwitchEngine")
                .Triggered -= OnCompleteMiniSlotsToSwitchEngineTriggered;
            _stateMachine.GetResponseState("SwitchEngine").Exited -= OnSwitchEngineExited;

            base.Unsubscribe();
        }

        private void OnCompleteMiniSlotsToSwitchEngineTriggered(Event obj)
        {
            StartFreeSpinsSound();
        }

        private void OnFreeSpinToSwitchEngineTriggered(Event obj)
        {
            StopFreeSpinsBgSound();
        }

        private void OnFreeSpinRecoveryToSwitchEngineTriggered()
        {
            StopFreeSpinsBgSound();
            // Recovery also stops the music again when SwitchEngine exits, covering anything that
            // started it during the switch.
            _stopAfterSwitch = true;
        }

        private void OnSwitchEngineExited()
        {
            // The flag is cleared after one use, so later exits of SwitchEngine leave the music
            // alone unless something sets it again.
            if (_stopAfterSwitch)
            {
                StopFreeSpinsBgSound();
                _stopAfterSwitch = false;
            }

            // Only during auto spins is a restart queued; in manual play the music stays as the
            // switch left it.
            if (IsAutoSpins)
            {
                _shouldRestoreMusic = true;
            }
        }

        public override void Handle(Start message)
        {
            // Set before the base handler runs, so the coming SwitchEngine exit stops the music.
            _stopAfterSwitch = true;
            base.Handle(message);
        }

        public void Handle(CountUpdate message)
        {
            // A restart happens at most once for each SwitchEngine exit, because the flag is
            // cleared right after.
            if (_shouldRestoreMusic)
            {
                StartFreeSpinsSound();
                _shouldRestoreMusic = false;
            }
        }

        public override void Handle(End message)
        {
            // Cleared before the base handler, so a CountUpdate that arrives after End does not
            // start the music again.
            _shouldRestoreMusic = false;
            base.Handle(message);
        }
    }
}
