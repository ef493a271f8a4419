/*
 * Supplies the free-spin animations for the scaled layout. Line wins use FreeSpinScaleAction.
 * Scatter wins use ScatterScaleAction with the free-spin win and start-spin sounds. Both scale the
 * node found by holder name. The two builders draw their engine and config from different places,
 * set out at each method.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Actions.Scale.Animations
{
    internal class ScaleFreeSpinAnimationComponent : FreeSpinAnimationComponent
    {
        private string _holderName;
        private readonly IReelEngine _reelEngine;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IGameConfig _gameConfig;

        public ScaleFreeSpinAnimationComponent(string holderName, IReelEngine reelEngine, IGraphicsSlotParams slotParams,
            ISlotSceneProvider sceneProvider, IGameConfig gameConfig)
        {
            _holderName = holderName;
            _reelEngine = reelEngine;
            _slotParams = slotParams;
            _sceneProvider = sceneProvider;
            _gameConfig = gameConfig;
        }

        protected override AbstractIntervalAction CreateFreeSpinAnimation(SpinResponse response)
        {
            // Uses the injected engine but takes the free-spin config from
            // MachineEnvironment.GameConfig rather than the injected game config; win lines come
            // before view reels in this constructor.
            return new FreeSpinScaleAction(_reelEngine, response.WinLines, response.ViewReels, MachineEnvironment.GameConfig.FreeSpinConfig,
                MachineEnvironment.FreeSpinSoundModel.GetWinSound(),
                GetObjectToScale());
        }

        protected override AbstractIntervalAction CreateScatterAnimation(SpinResponse response)
        {
            // Uses MachineEnvironment's engine with the injected game config; the start-spin sound
            // is stopped inside the action only when every win line has line index 0.
            return new ScatterScaleAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines, _gameConfig.FreeSpinConfig,
                "repeated",
                MachineEnvironment.FreeSpinSoundModel.GetWinSound(), MachineEnvironment.FreeSpinSoundModel.GetStartSpinSound(),
                _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList(), GetObjectToScale());
        }

        private AbstractNode GetObjectToScale()
        {
            return _sceneProvider.SlotScene.FindById<AbstractNode>(_holderName);
        }
    }
}
