/*
 * Switches play between the two base engines and the remaining engines for free-spin mode 1, and
 * moves the free_spins_reels node between its "default" and "show" states. Initialize needs a
 * multi-engine environment and resets the node to "default". The first InitGame entry switches
 * over when the game resumes in mode 1 with free spins left. Leaving Scatter switches over, and
 * leaving EndOfFreeSpins switches back, both only in mode 1.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot141.Engine
{
    internal class Slot141SlotSwitcher : SlotComponent
    {
        private const string FourSlotsHolder = "free_spins_reels";
    
        private ControlNode _fsReels;
        private MultiReelEngines _multiReelEngines;
    
        public override void Initialize()
        {
            base.Initialize();
            // The cast throws if the environment is not a MultiEngineMachineEnvironment.
            var env = (MultiEngineMachineEnvironment) MachineEnvironment;
            _multiReelEngines = env.MultiReelEngines;
            var scene = MachineEnvironment.SlotScene;
            _fsReels = scene.FindById<ControlNode>(FourSlotsHolder);
            SetReelsToState("default");
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.ParamedEntered += OnInitGameParamEntered;
            GameStateMachine.EndOfFreeSpins.ParamedExited += OnEndFreeSpinsParamExited;
            GameStateMachine.Scatter.ParamedExited += OnScatterParamExited;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntered -= OnInitGameParamEntered;
                GameStateMachine.EndOfFreeSpins.ParamedExited -= OnEndFreeSpinsParamExited;
                GameStateMachine.Scatter.ParamedExited -= OnScatterParamExited;
            }
            base.Unsubscribe();
        }

        private void OnInitGameParamEntered(SpinResponse current, SpinResponse previous)
        {
            // The handler removes itself, so only the first InitGame entry can restore the
            // free-spin layout.
            GameStateMachine.InitGame.ParamedEntered -= OnInitGameParamEntered;
            if (current.freeSpinModeId == 1 && current.CurrentFreeSpins > 0) SwitchEngines(true);
        }

        private void OnScatterParamExited(SpinResponse current, SpinResponse previous)
        {
            if (current.freeSpinModeId == 1) SwitchEngines(true);
        }

        private void OnEndFreeSpinsParamExited(SpinResponse current, SpinResponse previous)
        {
            if (current.freeSpinModeId == 1) SwitchEngines(false);
        }

        private void SwitchEngines(bool isFourSlotActive)
        {
            SetReelsToState(isFourSlotActive ? "show" : "default");
            EnableEngines(isFourSlotActive);
        }

        private void EnableEngines(bool isFourSlotActive)
        {
            // Engines 0 and 1 are the base engines and indexes 2 and up are the free-spin engines.
            // With 6 engines, switching on turns off 0 and 1 and turns on 2 to 5.
            for (var i = 0; i < 2; i++)
            {
                _multiReelEngines.ReelEngines[i].Active = !isFourSlotActive;
            }
            for (var i = 2; i < _multiReelEngines.EnginesCount; i++)
            {
                _multiReelEngines.ReelEngines[i].Active = isFourSlotActive;
            }
        }

        private void SetReelsToState(string stateId)
        {
            _fsReels.PostStateMachineEvent(stateId);
        }
    }
}
