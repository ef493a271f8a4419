/*
 * Sound hooks for the slot 271 wheel. Each hook posts a "play" or "stop" state machine event to a
 * scene node. Initialize runs the base setup and then looks up four nodes by id; the hooks use
 * those fields, so it has to run first. Start is null-guarded and does nothing if the spin-start
 * node was not found. StopAsync returns the task from posting "stop" so that callers can await it.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot271.Wheel
{
    public class Slot271WheelSoundComponent : Slot248TrainSoundComponent, IWheelSound
    {
        private AbstractNode _jackpotPanel;
        private AbstractNode _prizeSelector;
        private AbstractNode _spinStart;
        private AbstractNode _flightToWheel;

        public Slot271WheelSoundComponent(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            _jackpotPanel = _sceneProvider.SlotScene.FindById<AbstractNode>("win_jackpot_panel_sound");
            _prizeSelector = _sceneProvider.SlotScene.FindById<AbstractNode>("wheel_prize_selector_sound");
            _spinStart = _sceneProvider.SlotScene.FindById<AbstractNode>("wheel_spin_start_sound");
            _flightToWheel = _sceneProvider.SlotScene.FindById<AbstractNode>("flight_to_wheel_sound");
        }

        public void JackpotPanel()
        {
            _jackpotPanel.PostStateMachineEvent("play");
        }

        public void JackpotPanelStop()
        {
            _jackpotPanel.PostStateMachineEvent("stop");
        }

        public void PrizeSelector()
        {
            _prizeSelector.PostStateMachineEvent("play");
        }

        public void PrizeSelectorStop()
        {
            _prizeSelector.PostStateMachineEvent("stop");
        }

        /// <summary>
        /// Overrides the base start so that a wheel roll plays the spin-start node rather than the
        /// base train sound.
        /// </summary>
        public override void Start()
        {
            _spinStart?.PostStateMachineEvent("play");
        }

        public override Task StopAsync()
        {
            return _spinStart.PostStateMachineEventAsync("stop");
        }

        public void FlightToWheel()
        {
            _flightToWheel.PostStateMachineEvent("play");
        }

        public void FlightToWheelStop()
        {
            _flightToWheel.PostStateMachineEvent("stop");
        }
    }
}
