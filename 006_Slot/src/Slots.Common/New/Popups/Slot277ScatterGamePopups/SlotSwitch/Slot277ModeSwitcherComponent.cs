/*
 * Moves the slot between its regular and free spins modes. Initialize asks the injected factory
 * for a Slot277SlotSwitcher and initializes it, which registers both engines. Each switch method
 * then selects an engine by its config index, refreshes the fake reels, and shows or hides the
 * mode-specific UI. Entering free spins hides the progress display and shows the free spins top
 * panel. Returning to regular spins reverses that, refreshes the average bet indicator and
 * restores the last bet.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Switcher;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot277.AverageBet;
using TelmeRia.Slot.Slot.Slot277.FreeSpins;
using TelmeRia.Slot.Slot.Slot277.Progress.Controllers;
using TelmeRia.Slot.Slot.Slot277.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot277.StateMachine;
using TelmeRia.Slot.Components;
using Monosyne.Events;
using System;

namespace TelmeRia.Slot.Slot.Slot277.SlotSwitcher
{
    public class Slot277ModeSwitcherComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot277SlotSwitcherConfig _slotSwitcherConfig;
        private readonly Func<Slot277SlotSwitcher> _slotSwitcherBuilder;
        private readonly Slot277ProgressAppearingController _progressAppearingController;
        private readonly Slot277FreeSpinsTopPanelController _freeSpinsTopPanelController;
        private readonly Slot277AverageBetIndicatorController _averageBetIndicatorController;
        private readonly IAverageBetController _averageBetController;
        private readonly IFakeReelsController _fakeReelsController;

        /// <summary>
        /// Stays null until Initialize runs, so the switch methods must not be called before then.
        /// </summary>
        private ISlotSwitcher _slotSwitcher;

        public Slot277ModeSwitcherComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            Slot277SlotSwitcherConfig slotSwitcherConfig,
            Func<Slot277SlotSwitcher> slotSwitcherBuilder, 
            Slot277ProgressAppearingController progressAppearingController,
            Slot277FreeSpinsTopPanelController freeSpinsTopPanelController,
            Slot277AverageBetIndicatorController averageBetIndicatorController, 
            IAverageBetController averageBetController, 
            IFakeReelsController fakeReelsController)
        {
            _stateMachine = stateMachine;
            _slotSwitcherConfig = slotSwitcherConfig;
            _slotSwitcherBuilder = slotSwitcherBuilder;
            _progressAppearingController = progressAppearingController;
            _freeSpinsTopPanelController = freeSpinsTopPanelController;
            _averageBetIndicatorController = averageBetIndicatorController;
            _averageBetController = averageBetController;
            _fakeReelsController = fakeReelsController;
        }

        public override void Initialize()
        {
            base.Initialize();
            
            _slotSwitcher = CreateSlotSwitcher();
        }

        private ISlotSwitcher CreateSlotSwitcher()
        {
            // The switcher's Initialize fills its activation controllers, so it has to run before
            // the first Switch.
            var slotSwitcher = _slotSwitcherBuilder();
            slotSwitcher.Initialize();

            return slotSwitcher;
        }

        /// <summary>
        /// The entering handler and the start event handler both lead to the same free spins
        /// switch, so either path leaves the slot in the same mode.
        /// </summary>
        private void OnEnteringFreeSpins()
        {
            SwitchToFreeSpinsMode();
        }
        
        private void OnStartFreeSpins(Event e)
        {
            SwitchToFreeSpinsMode();
        }

        private void OnEndFreeSpins(Event e)
        {
            SwitchToRegularSpinsMode();
        }
        
        private void SwitchToRegularSpinsMode()
        {
            _slotSwitcher.Switch(_slotSwitcherConfig.RegularEngineIndex);
            // The fake reels are refreshed after the engine switch, once the regular engine is
            // already selected.
            _fakeReelsController.UpdateFakeReels();

            _progressAppearingController.Show();
            _freeSpinsTopPanelController.Hide();
            _averageBetIndicatorController.UpdateIndicator();
            _averageBetController.SetLastBet();
        }

        private void SwitchToFreeSpinsMode()
        {
            // Free spins mode changes only the engine, the fake reels and the two panels, and
            // leaves the average bet indicator and the bet untouched.
            _slotSwitcher.Switch(_slotSwitcherConfig.FreeSpinsEngineIndex);
            _fakeReelsController.UpdateFakeReels();
            
            _progressAppearingController.Hide();
            _freeSpinsTopPanelController.Show();
        }
    }
}
