/*
 * Builds the base game's win-line animation. For each reel engine index, an AutoSpinScaleAction is
 * made from that engine's win lines and view reels in the shared response holder, the engine's
 * free-spin config, the win sound and the scene node holding its animated icons. The per-engine
 * actions are combined through MultiEngineUtils.CreateAllEnginesParallelAction.
 */
using TelmeRia.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Scale;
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
    public class Slot409WinLineActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly IMultiEngineSlotParams _multiSlotParams;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IMultiEngineResponseHolder _responseHolder;

        public Slot409WinLineActionProvider(
            ISlotSceneProvider sceneProvider,
            IMultiEngineResponseHolder responseHolder,
            IReelSoundModel soundModel,
            IMultiGameConfig multiGameConfig,
            IMultiEngineSlotParams multiSlotParams, IMultiReelEngine multiReelEngine)
        {
            _sceneProvider = sceneProvider;
            _responseHolder = responseHolder;
            _soundModel = soundModel;
            _multiGameConfig = multiGameConfig;
            _multiSlotParams = multiSlotParams;
            _multiReelEngine = multiReelEngine;
        }

        public AbstractIntervalAction GetAction()
        {
            // FreeSpinConfig is passed whatever mode is active. All lookups use the same i, so the
            // response holder, game configs and slot params each need an entry for every reel
            // engine.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines,
                i => new AutoSpinScaleAction(_multiReelEngine.ReelEngines[i],
                    _responseHolder.SubWinLines[i],
                    _responseHolder.SubViewReels[i],
                    _multiGameConfig.GameConfigs[i].FreeSpinConfig,
                    _soundModel.GetWinSound(),
                    GetObjectsToScale(i))
            );
        }

        /// <summary>
        /// The holder id is AnimIconHolderName formatted with engineId, so each engine finds its
        /// own node; engine 0, for example, replaces {0} with "0".
        /// </summary>
        private AbstractNode GetObjectsToScale(int engineId)
        {
            return _sceneProvider.SlotScene.FindById<AbstractNode>(
                string.Format(_multiSlotParams.Params[engineId].ResourceConvention.AnimIconHolderName, engineId));
        }
    }
}
