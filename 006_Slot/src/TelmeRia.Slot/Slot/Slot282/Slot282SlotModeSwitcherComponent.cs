/*
 * Keeps slot 282's shown slot in step with free spins. It builds slot 277's switcher once in
 * Initialize and, through the game state machine's events, switches to the config's free spins
 * engine when free spins begin or are recovered, and back to the regular engine once the end of
 * free spins is left. There is no background or footer step here, only the engine switch.
 */
using System;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Switcher;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot277.SlotSwitcher;

namespace TelmeRia.Slot.Slot.Slot282
{
    /// <summary>
    /// Switches slot 282 between its regular slot and its free spins slot (slot 277's switcher on the engines of the
    /// switcher config): to the free spins slot as free spins begin or are recovered, back as they end.
    /// </summary>
    public class Slot282SlotModeSwitcherComponent : SlotComponent
    {
        /// <summary>
        /// Supplies both engine indexes that the handlers below pass to the switcher.
        /// </summary>
        private readonly Slot277SlotSwitcherConfig _slotSwitcherConfig;
        private readonly Func<Slot277SlotSwitcher> _slotSwitcherBuilder;

        /// <summary>
        /// Set only in Initialize, so Initialize has to run before any subscribed handler fires.
        /// </summary>
        private ISlotSwitcher _slotSwitcher;

        public Slot282SlotModeSwitcherComponent(Slot277SlotSwitcherConfig slotSwitcherConfig, Func<Slot277SlotSwitcher> slotSwitcherBuilder)
        {
            _slotSwitcherConfig = slotSwitcherConfig;
            _slotSwitcherBuilder = slotSwitcherBuilder;
        }

        public override void Initialize()
        {
            base.Initialize();

            // The switcher is initialized before it is stored, so the handlers only ever see it
            // after its own Initialize has returned.
            var slotSwitcher = _slotSwitcherBuilder();
            slotSwitcher.Initialize();
            _slotSwitcher = slotSwitcher;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            GameStateMachine.BeginFreeSpins.Entered += SwitchToFreeSpinsMode;
            // Recovery enters free spins without BeginFreeSpins, so a game resumed in the middle
            // of free spins also lands on the free spins engine.
            GameStateMachine.FreeSpinRecovery.Entered += SwitchToFreeSpinsMode;
            GameStateMachine.EndOfFreeSpins.Exited += SwitchToRegularSpinsMode;
        }

        public override void Unsubscribe()
        {
            // The handlers are detached only when a state machine is present, which covers an
            // Unsubscribe that runs without one.
            if (GameStateMachine != null)
            {
                GameStateMachine.BeginFreeSpins.Entered -= SwitchToFreeSpinsMode;
                GameStateMachine.FreeSpinRecovery.Entered -= SwitchToFreeSpinsMode;
                GameStateMachine.EndOfFreeSpins.Exited -= SwitchToRegularSpinsMode;
            }

            base.Unsubscribe();
        }

        private void SwitchToFreeSpinsMode()
        {
            _slotSwitcher.Switch(_slotSwitcherConfig.FreeSpinsEngineIndex);
        }

        private void SwitchToRegularSpinsMode()
        {
            _slotSwitcher.Switch(_slotSwitcherConfig.RegularEngineIndex);
        }
    }
}
