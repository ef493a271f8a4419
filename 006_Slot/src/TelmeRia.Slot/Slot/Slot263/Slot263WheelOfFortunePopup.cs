/*
 * Wheel-of-fortune popup scene, which exposes the wheel node for rotation and drives sounds and
 * the indicator through state machine events. ShowAsync starts the show and returns at once.
 * FinishAsync plays the win feedback, waits a fixed delay, hides the scene and closes.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Slot.Slot.Slot263.Wheel;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Wheel.SectorContent;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot263.Scatter
{
    [SlotResource("slot/popups/scatter/scene.object")]
    internal class Slot263WheelOfFortunePopup : PopupV3Layout<Unit>, IWheelOfFortunePopup
    {
        /// <summary>
        /// Passed to GameTimer.Wait with the popup's frame pulse and cancellation token before
        /// hiding.
        /// </summary>
        private const int DelayBeforeHide = 2000;
        
        public AbstractNode Wheel { get; private set; }
        private ControlNode _indicator;
        private ControlNode _winSound;
        private ControlNode _clickSound;
        private ControlNode _backgroundSound;

        public Slot263WheelOfFortunePopup(ContainerNode node)
            : base(node)
        {
        }

        /// <summary>
        /// Node lookup needs the base initialization, since it relies on _sceneObject.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            Wheel = _sceneObject.FindById<AbstractNode>("wheel");
            _indicator = _sceneObject.FindById<ControlNode>("indicator");
            _backgroundSound = _sceneObject.FindById<ControlNode>("sound_background");
            _clickSound = _sceneObject.FindById<ControlNode>("spin_sound");
            _winSound = _sceneObject.FindById<ControlNode>("win_sound");
        }

        public void PlayClickSound()
        {
            // Stop then play restarts the click on every sector change, even if the previous click
            // is still playing.
            _clickSound.PostStateMachineEvent("stop");
            _clickSound.PostStateMachineEvent("play");
        }
        
        public Task ShowAsync()
        {
            // The background sound node is optional; the other sound and indicator nodes are used
            // without null checks.
            _backgroundSound?.PostStateMachineEvent("play");
            _sceneObject.PostStateMachineEvent("show");
            // Completes without waiting for the show animation.
            return Task.CompletedTask;
        }

        public async Task FinishAsync(bool isJackpotWon)
        {
            _cancelationToken.ThrowIfCancellationRequested();
            // The win sound event depends on the outcome: jackpot_win for a jackpot, coins_win
            // otherwise.
            _winSound.PostStateMachineEvent(isJackpotWon ? "jackpot_win" : "coins_win");
            _indicator.PostStateMachineEvent("win");
            await GameTimer.Wait(DelayBeforeHide, FramePulse, _cancelationToken);
            // Checked again after the wait, so a cancelled stage skips the hide and Close.
            _cancelationToken.ThrowIfCancellationRequested();
            
            await _sceneObject.PostStateMachineEventAsync("hide");
            Close();
        }
    }
}
