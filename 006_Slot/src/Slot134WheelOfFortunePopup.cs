/*
 * Wheel of fortune popup for the scatter scene resource. On initialize it finds its scene nodes
 * and wraps the wheel node in a controller with 16 sectors, and each sector change plays a click
 * sound. InitSectors writes bet-based coin values into the sector labels. ShowAsync plays the
 * opening effects. StartRotateAsync spins the wheel, and StopRotateAsync stops it on the
 * response's chosen sector, plays the win effects and hides the popup. Each await uses the popup's
 * cancellation token, and the controller is disposed with the popup.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.SlotCommon.Slot106;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Slots.Common;
using Slots.Common.Navigation;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.StagesBase;
using System;
using System.Threading.Tasks;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot134.Scatter
{
    [SlotResource("slot/popups/scatter/scene.object")]
    internal class Slot134WheelOfFortunePopup :
        PopupV3Layout<Unit>,
        IWheelOfFortunePopup
    {
        /// <summary>
        /// Label ids are built from the integer multiplier and a running number starting at 1, for
        /// example "cash_x5_1" and "cash_x5_2".
        /// </summary>
        private const string CoinsPattern = "cash_x{0}_{1}";

        private const int StopWheelOfFortuneDuration = 3000;
        private const int WheelAcceleration = 100;
        private const int WheelRotateAdditionalDuration = 1000;

        private ControlNode _clickSound;
        private ControlNode _winSound;

        private ControlNode _winSparkle;
        private ControlNode _wheelParticle;
        private ControlNode _reticleShow;
        private ControlNode _raysShow;
        private ControlNode _spotlight;
        private ControlNode _soundOpen;

        private ControlNode _wheel;
        private RobinHoodWheelController _wheelController;

        public Slot134WheelOfFortunePopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _wheel = _sceneObject.FindById<ControlNode>("wheel");
            _clickSound = _sceneObject.FindById<ControlNode>("click_sound");
            _winSound = _sceneObject.FindById<ControlNode>("win_sound");

            _winSparkle = _sceneObject.FindById<ControlNode>("win_sparkle");
            _wheelParticle = _sceneObject.FindById<ControlNode>("wheel_particle");
            _reticleShow = _sceneObject.FindById<ControlNode>("reticle_show");
            _spotlight = _sceneObject.FindById<ControlNode>("spotlight");
            _raysShow = _sceneObject.FindById<ControlNode>("rays_show");
            _soundOpen = _sceneObject.FindById<ControlNode>("sound_open");
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            CreateWheelController();
        }

        private void CreateWheelController()
        {
            // 11.25 degrees is half of one sector's 22.5 degrees (360 / 16).
            float angleOffset = 11.25f;
            _wheelController = new RobinHoodWheelController(_wheel, 16, angleOffset);
            _wheelController.SectorChanged += OnWheelSectorChanged;
        }

        /// <summary>
        /// The click node is reset to "default" before "play", so each sector change can trigger
        /// the sound again.
        /// </summary>
        private void OnWheelSectorChanged(int sector)
        {
            _clickSound.PostStateMachineEvent("default");
            _clickSound.PostStateMachineEvent("play");
        }

        public void InitSectors(long totalBet, float[] multipliers)
        {
            foreach (var multiplier in multipliers)
            {
                // The cast drops any fraction, so a multiplier of 2.5 fills labels for x2 with
                // totalBet * 2.
                var intMultiplier = (int) multiplier;

                int winNumber = 1;
                while (true)
                {
                    // Labels are filled for each multiplier until the next numbered id is not
                    // found. With totalBet 1000 and multiplier 5, every "cash_x5_n" label shows
                    // 5000.
                    var textField = _sceneObject.FindById<BitmapTextNode>(string.Format(CoinsPattern, intMultiplier, winNumber));
                    if (textField == null)
                    {
                        break;
                    }
                    textField.TextRenderer.Text = (totalBet * intMultiplier).ToCommaSeparatedString();

                    winNumber++;
                }
            }
        }

        public Task ShowAsync()
        {
            _raysShow.PostStateMachineEvent("show");
            _reticleShow.PostStateMachineEvent("show");
            _spotlight.PostStateMachineEvent("show");
            _soundOpen.PostStateMachineEvent("play");
            // The returned task is only the wheel's show event; the other effects are posted
            // without waiting.
            return _wheel.PostStateMachineEventAsync("show", _cancelationToken);
        }

        public async Task<int> StartRotateAsync()
        {
            await _wheelParticle.PostStateMachineEventAsync("show", _cancelationToken);

            if (!_cancelationToken.IsCancellationRequested)
            {
                // The spin starts only if cancellation has not been requested. The wait below
                // still runs with the same token.
                _wheelController.Start(WheelAcceleration, 1f);
            }

            await GameTimer.Wait(WheelRotateAdditionalDuration, null, _cancelationToken);

            // The index is always 0, and it is what the bonus sends in its scatter request.
            return 0;
        }

        public async Task StopRotateAsync(ScatterResponse response)
        {
            if (_cancelationToken.IsCancellationRequested)
            {
                return;
            }

            // The response index is converted to a controller sector by counting the other way
            // round: Choose 0 stays 0 and Choose 3 becomes 13. The controller reports how long the
            // stop takes, and the method waits for that.
            _wheelController.Stop((16 - response.Choose) % 16, StopWheelOfFortuneDuration, out var stopDuration);
            await GameTimer.Wait(stopDuration, null, _cancelationToken);

            _winSound.PostStateMachineEvent("play");

            await _winSparkle.PostStateMachineEventAsync("show", _cancelationToken);
            
            // The popup hides itself here, after the win sparkle has finished.
            await HideAsync();
        }

        private Task HideAsync()
        {
            _reticleShow.PostStateMachineEvent("hide");
            _raysShow.PostStateMachineEvent("hide");
            _spotlight.PostStateMachineEvent("hide");
            return _wheel.PostStateMachineEventAsync("hide", _cancelationToken);
        }

        protected override void Dispose(bool disposing)
        {
            // The controller is disposed before the base popup, and the null check covers a popup
            // that never ran OnInitialize.
            _wheelController?.Dispose();
            base.Dispose(disposing);
        }
    }
}
