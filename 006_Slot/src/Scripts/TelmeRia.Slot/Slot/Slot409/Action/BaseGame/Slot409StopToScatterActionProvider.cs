/*
 * Produces the scatter animation after the reels stop, one action per reel engine, combined
 * through MultiEngineUtils.CreateAllEnginesParallelAction. In free spins, each index maps to a
 * Slot409ScatterScaleAction on the single engine named by FreeSpinBigIconEngineId. Otherwise each
 * engine gets a ScatterScaleAction built from its own view reels, win lines, spin config, sounds,
 * scatter icon indices and the scene node that holds its animated icons.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot409.Action.BaseGame
{
    public class Slot409StopToScatterActionProvider : ISlotActionProvider
    {
        private readonly Slot409ReelEnginesConfig _enginesConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IMultiGameConfig _gameConfigs;
        private readonly IMultiEngineSlotParams _slotParams;
        private readonly ISlotSceneProvider _slotSceneProvider;

        public Slot409StopToScatterActionProvider(
            Slot409ReelEnginesConfig enginesConfig,
            ISlotStateProvider slotStateProvider,
            IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel,
            IMultiEngineResponseHolder responseHolder,
            IMultiGameConfig gameConfigs,
            IMultiEngineSlotParams slotParams,
            ISlotSceneProvider slotSceneProvider
            )
        {
            _enginesConfig = enginesConfig;
            _slotStateProvider = slotStateProvider;
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _responseHolder = responseHolder;
            _gameConfigs = gameConfigs;
            _slotParams = slotParams;
            _slotSceneProvider = slotSceneProvider;
        }
        
        public AbstractIntervalAction GetAction()
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines, GetScatterLineAnimation);
        }

        /// <summary>
        /// The free-spin state is read each time this runs. In that branch engineIndex is not used,
        /// so whatever index is passed, the action targets the big-icon engine.
        /// </summary>
        private AbstractIntervalAction GetScatterLineAnimation(int engineIndex)
        {
            if (_slotStateProvider.IsFreespins)
            {
                return new Slot409ScatterScaleAction(_multiReelEngine.ReelEngines[_enginesConfig.FreeSpinBigIconEngineId]);
            }

            // "repeated" is passed through unchanged to ScatterScaleAction. The Select is lazy, so
            // the scatter icon indices are read from the slot params when the action enumerates
            // them, not here.
            return new ScatterScaleAction(
                _multiReelEngine.ReelEngines[engineIndex],
                _responseHolder.SubViewReels[engineIndex],
                _responseHolder.SubWinLines[engineIndex],
                MultiEngineUtils.GetSpinConfig(_slotStateProvider, _gameConfigs.GameConfigs[engineIndex]),
                "repeated",
                _soundModel.GetWinSound(),
                _soundModel.GetStartSpinSound(),
                _slotParams.Params[engineIndex].ScatterIcons.Select(icon => icon.IconIndex),
                GetObjectToScale(engineIndex));
        }

        /// <summary>
        /// Formats AnimIconHolderName with the engine index as argument {0} and looks up that id in
        /// the slot scene. For example, a convention like "Holder{0}" gives "Holder1" for engine 1.
        /// </summary>
        private AbstractNode GetObjectToScale(int engineIndex)
        {
            return _slotSceneProvider.SlotScene.FindById<AbstractNode>(
                string.Format(_slotParams.Params[engineIndex].ResourceConvention.AnimIconHolderName, engineIndex));
        }
    }
}
