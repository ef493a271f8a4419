/*
 * Builds the free spin animations of a slot with several reel engines: the free spin win lines and
 * the scatter. Each is one parallel action with a scale action per engine, fed that engine's sub
 * win lines and sub view reels from the response holder. Every engine uses its own game config's
 * FreeSpinConfig and the free spin sound model.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.MultiEngine.Actions.Scale
{
    /// <summary>
    /// The free spin animations of a slot of several reel engines, the wins and scatters shown with the scale effect on
    /// each engine's icons holder.
    /// </summary>
    public class MultiEngineScaleFreeSpinAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        protected List<AbstractNode> _objectsToScale;

        public override void Initialize()
        {
            base.Initialize();
            // Holders are looked up once, in engine order and with no origin shift, after the base
            // has initialized. Both animations read this list by engine index.
            _objectsToScale = MultiEngineScaleObjects.Find(MachineEnvironment);
        }

        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
        {
            // Note the argument order here: win lines before view reels, unlike the scatter action
            // below. The spin config passed in is not read; each engine takes its game config's
            // FreeSpinConfig.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new FreeSpinScaleAction(_reelEngines[i], _responseHolder.SubWinLines[i], _responseHolder.SubViewReels[i],
                    _gameConfigs[i].FreeSpinConfig, MachineEnvironment.FreeSpinSoundModel.GetWinSound(), _objectsToScale[i]));
        }

        protected override AbstractIntervalAction CreateScatterAnimation(SpinResponse response)
        {
            // The scatter icons come from each engine's own slot params. An engine may therefore
            // count a different scatter set from the others.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new ScatterScaleAction(_reelEngines[i], _responseHolder.SubViewReels[i], _responseHolder.SubWinLines[i],
                    _gameConfigs[i].FreeSpinConfig, "repeated", MachineEnvironment.FreeSpinSoundModel.GetWinSound(),
                    MachineEnvironment.FreeSpinSoundModel.GetStartSpinSound(),
                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex), _objectsToScale[i]));
        }
    }
}
