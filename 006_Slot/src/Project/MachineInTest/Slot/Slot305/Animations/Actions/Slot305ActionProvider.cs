/*
 * Builds per-engine reel actions for a multi-engine slot and runs one of them on every engine at
 * once. Each private factory takes an engine index and uses that same index to pick the reel
 * engine, sub view reels, sub win lines, line model, line renderer, params and game config, so all
 * these collections must be ordered alike. ExecuteActionAsync passes a factory to MultiEngineUtils
 * to form one parallel action over all engines and starts it on the frame pulse. The public
 * methods only choose which factory to run, and start spin first stops animations on active
 * engines.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot137.Animations.Actions;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using Monosyne;
using Monosyne.Actions.Extention;
using Monosyne.Actions.Interval;
using Monosyne.Actions.Sequence.Extensions;
using Monosyne.Ext;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot305.Animations.Actions
{
    internal class Slot305ActionProvider
    {
        private readonly IFramePulse _framePulse;
        private readonly IMultiReelEngine _multiReelEngine;
        /// <summary>
        /// Holds the per-engine sub view reels and sub win lines, indexed by engine.
        /// </summary>
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly Slot305GameMusicController _musicController;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        /// <summary>
        /// Gives per-engine line models and graphics params, whose scatter, wild and bonus icon
        /// lists feed the win-line actions.
        /// </summary>
        private readonly IMultiEngineSlotParams _multiEngineSlotParams;
        private readonly IMultiEngineReelsLinesObject _multiEngineReelsLinesObject;

        public Slot305ActionProvider(
            IFramePulse framePulse,
            IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder,
            Slot305GameMusicController musicController,
            IReelSoundModel soundModel,
            IMultiGameConfig multiGameConfig,
            ISlotStateProvider slotStateProvider,
            IMultiEngineSlotParams multiEngineSlotParams,
            IMultiEngineReelsLinesObject multiEngineReelsLinesObject)
        {
            _framePulse = framePulse;
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _musicController = musicController;
            _soundModel = soundModel;
            _multiGameConfig = multiGameConfig;
            _slotStateProvider = slotStateProvider;
            _multiEngineSlotParams = multiEngineSlotParams;
            _multiEngineReelsLinesObject = multiEngineReelsLinesObject;
        }

        /// <summary>
        /// The second argument is passed as null, and every engine gets the base game music. The
        /// spin config is chosen by GetSpinConfig from the current slot state and that engine's
        /// game config.
        /// </summary>
        private AbstractIntervalAction GetStartSpinAction(int engineIndex)
        {
            return new StartSpinAction(
                _multiReelEngine.ReelEngines[engineIndex], 
                null,
                _multiGameConfig.GameConfigs[engineIndex].AnticipationConfig,
                _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                _musicController.GetBaseGameMusic(),
                MultiEngineUtils.GetSpinConfig(_slotStateProvider, _multiGameConfig.GameConfigs[engineIndex]));
        }

        /// <summary>
        /// Main-game win lines use this slot's scatter line action, which swaps in its own
        /// all-lines blink. Scatter icon indexes come from the engine's graphics params, and the
        /// animation name is "repeated".
        /// </summary>
        private AbstractIntervalAction GetWinLineAction(int engineIndex)
        {
            return new Slot305ScatterLineAction(
                _multiReelEngine.ReelEngines[engineIndex], 
                _responseHolder.SubViewReels[engineIndex],
                 _responseHolder.SubWinLines[engineIndex],
                  _multiEngineSlotParams.MultiLineModels[engineIndex],
                   _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                    MultiEngineUtils.GetSpinConfig(_slotStateProvider, _multiGameConfig.GameConfigs[engineIndex]), "repeated", _soundModel.GetWinSound(), _soundModel.GetStartSpinSound(),  _multiEngineSlotParams.Params[engineIndex].ScatterIcons.Select(icon => icon.IconIndex));
        }

        /// <summary>
        /// Free-spin win lines are timed by the engine's FreeSpinConfig rather than GetSpinConfig,
        /// and take no view reels.
        /// </summary>
        private AbstractIntervalAction GetFreeSpinsWinLineAction(int engineIndex)
        {
            return new Slot137FreeSpinLineAction(
                _multiReelEngine.ReelEngines[engineIndex], 
                _responseHolder.SubWinLines[engineIndex],
                _multiEngineSlotParams.MultiLineModels[engineIndex],
                _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                _multiGameConfig.GameConfigs[engineIndex].FreeSpinConfig,
                _soundModel.GetWinSound());
        }

        /// <summary>
        /// Follows the same scatter-line flow as the main game but uses the base Slot137 class, so
        /// the Slot305 blink override is not applied, and it is timed by the free-spin config.
        /// </summary>
        private AbstractIntervalAction GetFreeSpinsScatterWinLineAction(int engineIndex)
        {
            return new Slot137ScatterLineAction(
                _multiReelEngine.ReelEngines[engineIndex], 
                _responseHolder.SubViewReels[engineIndex],
                _responseHolder.SubWinLines[engineIndex],
                _multiEngineSlotParams.MultiLineModels[engineIndex],
                _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                 _multiGameConfig.GameConfigs[engineIndex].FreeSpinConfig, "repeated", _soundModel.GetWinSound(), _soundModel.GetStartSpinSound(),  _multiEngineSlotParams.Params[engineIndex].ScatterIcons.Select(icon => icon.IconIndex));
        }

        /// <summary>
        /// Regular spins pass wild, bonus and scatter icon indexes, each turned into a list.
        /// </summary>
        private AbstractIntervalAction GetRegularWinLineAction(int engineIndex)
        {
            return new Slot137RegularSpinLineAction(_multiReelEngine.ReelEngines[engineIndex],
                _responseHolder.SubViewReels[engineIndex],
                _responseHolder.SubWinLines[engineIndex],
                _multiEngineSlotParams.MultiLineModels[engineIndex],
                _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                MultiEngineUtils.GetSpinConfig(_slotStateProvider, _multiGameConfig.GameConfigs[engineIndex]), "repeated",
                _multiEngineSlotParams.Params[engineIndex].WildIcons.Select(icon => icon.IconIndex).ToList(),
                 _multiEngineSlotParams.Params[engineIndex].BonusIcons.Select(icon => icon.IconIndex).ToList(),
                  _multiEngineSlotParams.Params[engineIndex].ScatterIcons.Select(icon => icon.IconIndex).ToList(),
                  _soundModel.GetWinSound());
        }

        /// <summary>
        /// CreateAllEnginesParallelAction calls actionFunc with each engine index. The returned
        /// task comes from the frame pulse, which is also given the token.
        /// </summary>
        private Task ExecuteActionAsync(Func<int, AbstractIntervalAction> actionFunc, CancellationToken token)
        {
            var parallelAction =
                MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines, actionFunc);

            return _framePulse.StartActionAsync(parallelAction, token);
        }
        
        public Task StartSpinAsync(CancellationToken token)
        {
            // Leftover animations on active engines are stopped before the spin actions are built,
            // so the previous result is cleared before the reels move.
            _multiReelEngine.ReelEngines.Where(x => x.Active).ForEach(x => x.StopAllAnimations());
            return ExecuteActionAsync(i => GetStartSpinAction(i), token);
        }

        /// <summary>
        /// The scatter animation component calls this for main-game win lines.
        /// </summary>
        public Task PlayWinLinesAsync(CancellationToken token)
        {
            return ExecuteActionAsync(i => GetWinLineAction(i), token);
        }
        
        public Task PlayFreeSpinsWinLinesAsync(CancellationToken token)
        {
            return ExecuteActionAsync(i => GetFreeSpinsWinLineAction(i), token);
        }

        public Task PlayFreeSpinsScatterWinLinesAsync(CancellationToken token)
        {
            return ExecuteActionAsync(i => GetFreeSpinsScatterWinLineAction(i), token);
        }
        
        /// <summary>
        /// The regular-spin animation component calls this for its line animation.
        /// </summary>
        public Task PlayRegularWinLinesAsync(CancellationToken token)
        {
            return ExecuteActionAsync(i => GetRegularWinLineAction(i), token);
        }
    }
}
