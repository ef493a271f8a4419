/*
 * Drives the respin counter panel. It shows the panel when a restored game still has respins left
 * and when a respin start event arrives. After each stop that counts as a respin, it animates the
 * counter to the new value and hides the panel after the last respin. Initialize must run before
 * any update, because it creates the launcher that runs the update animations. Deinitialize
 * disposes that launcher.
 */
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.EventArgs.ReSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot199;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.RespinsSlot;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Utils;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot199.Components
{
    internal class Slot199ReSpinCounterPanelComponent : RespinCounterPanelComponent, IListener<Events.RespinEvents.Start>
    {
        private readonly ReSpinsActivityEngineDetector _reSpinsActivityEngineDetector;
        
        /// <summary>
        /// Runs the update animation on the game's frame pulse and is cancelled through the
        /// environment's token source. It is created in Initialize.
        /// </summary>
        private ActionLauncher _actionLauncher;

        public Slot199ReSpinCounterPanelComponent(
            IRespinCounterNameConvention nameConvention, 
            ReSpinsActivityEngineDetector reSpinsActivityEngineDetector) : base(nameConvention)
        {
            _reSpinsActivityEngineDetector = reSpinsActivityEngineDetector;
        }

        public override void Initialize()
        {
            base.Initialize();
            _actionLauncher = new ActionLauncher(((GameEnvironment)MachineEnvironment).Game.FramePulse, MachineEnvironment.CancellationTokenSource);
        }

        public override void Deinitialize()
        {
            _actionLauncher?.Dispose();
            base.Deinitialize();
        }
        
        public override void Subscribe()
        {
            base.Subscribe();
            // The InitGame handler removes itself, so the restore check runs only once per
            // subscription.
            GameStateMachine.InitGame.Entered += OnRestoreGame;
            GameStateMachine.Stop.ParamedEntered += OnRequestEntered;
            MachineEnvironment.EventAggregator.AddListener(this);
        }
        
        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.Stop.ParamedEntered -= OnRequestEntered;
                GameStateMachine.InitGame.Entered -= OnRestoreGame;
            }
            
            MachineEnvironment.EventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }
        
        private void OnRestoreGame()
        {
            GameStateMachine.InitGame.Entered -= OnRestoreGame;

            // A restored game with zero respins left does not show the panel.
            if (CurrentResponse.ReSpinCount == 0)
            {
                return;
            }
            
            Show(CurrentResponse.ReSpinCount);
        }

        /// <summary>
        /// On respin start, the panel shows the count from the current response.
        /// </summary>
        public void Handle(Events.RespinEvents.Start message)
        {
            Show(CurrentResponse.ReSpinCount);
        }
        
        /// <summary>
        /// This is async void because it is an event handler. The stop state does not wait for the
        /// counter animation.
        /// </summary>
        private async void OnRequestEntered(SpinResponse current, SpinResponse previousResponse)
        {
            // Stops that the detector does not treat as an active respin leave the counter alone.
            if (!_reSpinsActivityEngineDetector.IsActive(current.ViewReels, current, previousResponse))
            {
                return;
            }

            await UpdateCounter(current.ReSpinCount);
            
            // The last-respin check runs after the counter animation has finished, so the final
            // value is visible before the panel hides.
            if (_reSpinsActivityEngineDetector.IsLastReSpin(CurrentResponse, PreviousResponse))
            {
                Hide();
            }
        }

        private async Task UpdateCounter(int reSpinCount)
        {
            // When the shown count already equals the new one, nothing is animated.
            if (RespinCount == reSpinCount)
            {
                return;
            }
            
            // The value that is set comes from CurrentResponse, not from the reSpinCount argument,
            // which is used only for the equality check.
            var setAction = GetManualUpdateAction(CurrentResponse.ReSpinCount);
            // With no panel, the update runs with an empty animation, and the value is still set
            // through the manual update action.
            var animationAction = (Panel?
                .PostStateMachineEventAndWait("update_anim", 0f)
            ) ?? new EmptyIntervalAction(0f);
            
            await _actionLauncher.StartActionAsync(new ParallelInterval(new[] {setAction, animationAction}));
        }
    }
}
