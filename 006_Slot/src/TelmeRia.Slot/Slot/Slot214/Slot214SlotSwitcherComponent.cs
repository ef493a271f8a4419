using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot214
{
    /// <summary>
    /// Switches slot 214 between its two regular slots and its free spins slot: the regular engines are active out of
    /// the free spins, the others in them (their activity bridges get those detectors), and the slot's mode for the next
    /// spin is sent (SlotModeChanged): the main game, or the free spins of the answer's mode, Sherlock's in mode 2
    /// (as Slot214CompetitiveFreeSpinsComponent starts his), Irene's in the others.
    /// </summary>
    internal class Slot214SlotSwitcherComponent : SlotComponent
    {
        private const int SherlockSpinsModeId = 2;

        private Slot214Events.Mode _mode;

        public Slot214SlotSwitcherComponent(IList<int> regularEngineIds, IList<ActivityDetectorBridge> detectors)
        {
            for (var engineIndex = 0; engineIndex < detectors.Count; engineIndex++)
            {
                detectors[engineIndex].Detector = regularEngineIds.Contains(engineIndex)
                    ? new FreeSpinsInactivityEngineDetector()
                    : (IActivityEngineDetector) new FreeSpinsActivityEngineDetector();
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            _mode = GetNextMode(StartGameResponse);
            MachineEnvironment.EventAggregator.SendMessage(new Slot214Events.SlotModeChanged(_mode));
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.MakeRequest.ParamedEntered += OnMakeRequest;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.ParamedEntered -= OnMakeRequest;
            }

            base.Unsubscribe();
        }

        private void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
            var mode = GetNextMode(current);
            if (mode != _mode)
            {
                _mode = mode;
                MachineEnvironment.EventAggregator.SendMessage(new Slot214Events.SlotModeChanged(mode));
            }
        }

        private static Slot214Events.Mode GetNextMode(SpinResponse response)
        {
            if (response?.FreeSpins == null || response.FreeSpins.Count == 0)
            {
                return Slot214Events.Mode.Main;
            }

            return response.freeSpinModeId == SherlockSpinsModeId
                ? Slot214Events.Mode.SherlockSpins
                : Slot214Events.Mode.IreneSpins;
        }
    }
}
