/*
 * Builds the regular-spin reel stop and win-line actions for this slot, swapping in slot-specific
 * action types. The stop action gets the spin delay and a hold flag taken from the response, plus
 * an anticipation sound found once at initialization. When the delay is positive, the dragon
 * animation from the helper runs in parallel with the reel stop.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Actions.Lines.Animations;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot235.Animations
{
    internal class Slot235RegularSpinAnimationComponent: RegularSpinAnimationComponent
    {
        private readonly ISpinAnimationsHelper _helper;
        private readonly Slot235Config _config;
        private SoundPlayerNode _sound;

        public Slot235RegularSpinAnimationComponent(ISpinAnimationsHelper helper, Slot235Config config)
        {
            _helper = helper;
            _config = config;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Found after base initialization and kept for the component's lifetime, so every stop
            // action gets the same sound node.
            _sound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("anticipationSpeedUp").ExtractSound();
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            var spinDelay = _helper.GetSpinDelay(response);
            // True when any hunter icon id appears anywhere on the visible reels; this flag is
            // passed to the stop action along with the prolonged delay.
            var holdSpinInAnticipation =
                ViewReelsExtensions.Find(response.ViewReels, Slot235Constants.HunterIcons.Values.ToList()).Any();
            var task = new Slot235SlotStopAction(MachineEnvironment.ReelEngine, response.ViewReels, GetRegularSpinConfig(),
                MachineEnvironment.GameConfig.AnticipationConfig, GetRegularSoundModel(),  null,
                spinDelay, holdSpinInAnticipation, _sound, _config.ProlongedSpinDelay);
            // A zero or negative delay means no dragon, so the stop action is returned on its own.
            if (spinDelay <= 0)
                return task;
            return new ParallelInterval(task, _helper.GetDragonAnimation(response));
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // "repeated" is the animation name passed on to every single-line action the line
            // action creates.
            return new Slot235RegularSpinLineAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines,
                MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, GetRegularSpinConfig(), "repeated",
                _wildsIconsIndexes, _bonusIconsIndexes, _scatterIconsIndexes,
                soundModelFactory.GetWinSound(), _helper);
        }
    }
}
