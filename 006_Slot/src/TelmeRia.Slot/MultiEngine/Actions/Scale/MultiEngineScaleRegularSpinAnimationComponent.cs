using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.MultiEngine.Actions.Scale
{
    /// <summary>
    /// The regular spin animations of a slot of several reel engines, the wins shown with the scale effect: each engine's
    /// icons holder scales with its own win lines.
    /// </summary>
    public class MultiEngineScaleRegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        protected List<AbstractNode> _objectsToScale;

        public override void Initialize()
        {
            base.Initialize();
            _objectsToScale = MultiEngineScaleObjects.Find(MachineEnvironment, GetOriginShift);
        }

        /// <summary>Where, from its place, an engine's icons holder scales about; by default its own origin.</summary>
        protected virtual Vector2D GetOriginShift(AbstractNode holder, int engineIndex)
        {
            return Vector2D.Zero;
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new RegularSpinScaleAction(_reelEngines[i], _responseHolder.SubViewReels[i], _responseHolder.SubWinLines[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), "repeated", _multiWildsIndexes[i],
                    _multiBonusIndexes[i], _multiScattersIndexes[i], soundModelFactory.GetWinSound(), _objectsToScale[i]));
        }

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new AutoSpinScaleAction(_reelEngines[i], _responseHolder.SubWinLines[i], _responseHolder.SubViewReels[i],
                    _gameConfigs[i].FreeSpinConfig, soundModelFactory.GetWinSound(), _objectsToScale[i]));
        }
    }
}
