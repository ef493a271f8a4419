/*
 * Builds the scatter win animation of a slot with several reel engines. It is one parallel action
 * of ScatterScaleAction per engine, fed that engine's sub view reels, sub win lines and scatter
 * icons. Sounds come from the regular sound model.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.MultiEngine.Actions.Scale
{
    /// <summary>
    /// The scatter animations of a slot of several reel engines, the win shown with the scale effect on each engine's
    /// icons holder.
    /// </summary>
    public class MultiEngineScaleScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        protected List<AbstractNode> _objectsToScale;

        public override void Initialize()
        {
            base.Initialize();
            // Holders are listed per engine index with no origin shift. An entry is null where the
            // scene has no holder of that name.
            _objectsToScale = MultiEngineScaleObjects.Find(MachineEnvironment);
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            // The spin config is chosen per engine by MultiEngineUtils.GetSpinConfig from the
            // shared slot state and that engine's game config.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new ScatterScaleAction(_reelEngines[i], _responseHolder.SubViewReels[i], _responseHolder.SubWinLines[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), "repeated", GetRegularSoundModel().GetWinSound(),
                    GetRegularSoundModel().GetStartSpinSound(),
                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex), _objectsToScale[i]));
        }
    }
}
