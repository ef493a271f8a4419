/*
 * Drives the free-spins counter panel in the slot scene by posting state-machine events whose
 * names carry a free-spin count taken from the current spin response. InitializeAsync looks up the
 * panel and the counter node, and every other method uses them, so it must complete first. The
 * entering action shows the panel through OnRecovery and then waits FreeSpinsStartDelay before the
 * series finishes. OnShow and OnRecovery post the response's current count, while OnSpin posts one
 * less.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot373.FreeSpins.Counter
{
    public class Slot373FreeSpinsCounterComponent : SlotComponent
    {
        /// <summary>
        /// The delay that OnEnteringFreeSpins appends after the panel is shown, so anything
        /// sequenced after that action starts only once this wait has elapsed.
        /// </summary>
        private const int FreeSpinsStartDelay = 1000;
        private const string FreeSpinsPanel = "fs_counter_panel";
        private const string FreeSpinsCounter = "fs_counter";
        /// <summary>
        /// Prefix of every counter state name; SetCounter joins it to the number, so a value of 5
        /// posts "highlight_5".
        /// </summary>
        private const string HighlightState = "highlight";

        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        private ControlNode _fsPanel;
        private ControlNode _fsCounter;

        public Slot373FreeSpinsCounterComponent(ISlotSceneProvider slotSceneProvider, 
            IResponseProvider<SpinResponse> spinResponseProvider, 
            IGameStateMachine<SpinResponse> stateMachine)
        {
            _slotSceneProvider = slotSceneProvider;
            _spinResponseProvider = spinResponseProvider;
            _stateMachine = stateMachine;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);

            _fsPanel = _slotSceneProvider.SlotScene.FindById<ControlNode>(FreeSpinsPanel);
            // The counter is searched for inside the panel rather than the whole scene, so it has
            // to be a descendant of the fs_counter_panel node.
            _fsCounter = _fsPanel.FindById<ControlNode>(FreeSpinsCounter);
        }

        private AbstractIntervalAction OnEnteringFreeSpins()
        {
            // Runs OnRecovery once at the start of the series, then the delay, so the counter is
            // set and the panel shown before the wait begins.
            return new SeriesAction(
                new FuncIntervalAction(OnRecovery, true),
                new DelayAction(FreeSpinsStartDelay));
        }

        private void OnShow(Monosyne.Events.Event e)
        {
            SetCounter(_spinResponseProvider.Current.CurrentFreeSpins);
        }

        private void OnRecovery()
        {
            SetCounter(_spinResponseProvider.Current.CurrentFreeSpins);
            _fsPanel.PostStateMachineEvent("show");
        }

        private void OnSpin(Monosyne.Events.Event obj)
        {
            // Posts one less than the response reports: with CurrentFreeSpins at 8 this posts
            // highlight_7, while OnShow and OnRecovery would post highlight_8.
            SetCounter(_spinResponseProvider.Current.CurrentFreeSpins - 1);
        }

        private void SetCounter(int value)
        {
            // The number is placed into the name unchanged, so 0 gives "highlight_0" and -1 gives
            // "highlight_-1".
            _fsCounter.PostStateMachineEventAsync($"{HighlightState}_{value}");
        }
    }
}
