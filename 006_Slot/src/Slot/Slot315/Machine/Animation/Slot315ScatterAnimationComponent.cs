/*
 * Builds the scatter win animation on the configured anim engine. The Slot315 scatter action
 * receives the line controller, both engines' line models, the regular win and spin-start sounds,
 * and a scatter sound taken from the sound scene.
 */
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot315.Config;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot315.Animations
{
    internal class Slot315ScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        private readonly Slot315LineAnimationController _controller;
        private readonly Slot315EnginesConfig _config;
        private readonly ISlotSceneProvider _scene;

        public Slot315ScatterAnimationComponent(Slot315LineAnimationController controller, Slot315EnginesConfig config, ISlotSceneProvider scene)
        {
            _controller = controller;
            _config = config;
            _scene = scene;
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            // The sound node is looked up by id on every build, so the sound scene must contain it
            // whenever a scatter animation is created.
            var scatterSound = _scene.SoundScene.FindById<Monosyne.Scene.V3.ControlNode>("icon_1_sound").ExtractSound();
            // Scatter icon indexes come from the anim engine's params. The Select is deferred, so
            // they are read when the action enumerates them.
            return new Slot315ScatterLineAction(
                _controller,
                _reelEngines[_config.AnimEngineId],
                response.ViewReels,
                response.WinLines,
                _slotParams.MultiLineModels[_config.AnimEngineId],
                _slotParams.MultiLineModels[_config.ExtendedReelEngineId],
                _linesRenderObjects[_config.AnimEngineId], 
                MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[_config.AnimEngineId]),
                "repeated",
                GetRegularSoundModel().GetWinSound(),
                GetRegularSoundModel().GetStartSpinSound(),
                _slotParams.Params[_config.AnimEngineId].ScatterIcons.Select(icon => icon.IconIndex),
                scatterSound);
        }
    }
}
