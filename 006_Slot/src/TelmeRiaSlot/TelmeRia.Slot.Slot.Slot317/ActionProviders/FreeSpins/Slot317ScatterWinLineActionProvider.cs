/*
 * Builds the scatter win-line animation for every reel engine, run in parallel through
 * MultiEngineUtils. Each per-engine action gets that engine's reel engine, view reels, win lines,
 * line model and line render object. It also gets a spin config chosen through the slot state, the
 * "repeated" string, the win and start-spin sounds, and the engine's scatter icon indexes. Unlike
 * its free-spin counterpart, it implements the plain ISlotActionProvider and declares no win-line
 * action type.
 */
using System.Linq;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot305.Animations.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot317.ActionProviders.FreeSpins
{
    internal class Slot317ScatterWinLineActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly Core.Sounds.IReelSoundModel _soundModel;
        private readonly IMultiGameConfig _multiGameConfig;
        /// <summary>
        /// This provider is used only to pick the spin config through
        /// MultiEngineUtils.GetSpinConfig. The config an action receives can therefore vary with
        /// the slot state when the action is built.
        /// </summary>
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IMultiEngineSlotParams _multiEngineSlotParams;
        private readonly Core.ReelsSceneObjects.IMultiEngineReelsLinesObject _multiEngineReelsLinesObject;

        public Slot317ScatterWinLineActionProvider(IMultiReelEngine multiReelEngine,
                                                   IMultiEngineResponseHolder responseHolder,
                                                   Core.Sounds.IReelSoundModel soundModel,
                                                   IMultiGameConfig multiGameConfig, ISlotStateProvider slotStateProvider, IMultiEngineSlotParams multiEngineSlotParams, Core.ReelsSceneObjects.IMultiEngineReelsLinesObject multiEngineReelsLinesObject)
        {
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _soundModel = soundModel;
            _multiGameConfig = multiGameConfig;
            _slotStateProvider = slotStateProvider;
            _multiEngineSlotParams = multiEngineSlotParams;
            _multiEngineReelsLinesObject = multiEngineReelsLinesObject;
        }

        private AbstractIntervalAction GetWinLineAction(int engineIndex)
        {
            // All lookups use the same engineIndex, so each engine's action sees only its own view
            // reels, win lines and scatter ids. The scatter ids are a lazy Select over that
            // engine's Params.
            return new Slot305ScatterLineAction(_multiReelEngine.ReelEngines[engineIndex],
                                                _responseHolder.SubViewReels[engineIndex],
                                                _responseHolder.SubWinLines[engineIndex],
                                                 _multiEngineSlotParams.MultiLineModels[engineIndex],
                                                _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                                                MultiEngineUtils.GetSpinConfig(_slotStateProvider, _multiGameConfig.GameConfigs[engineIndex]), "repeated", _soundModel.GetWinSound(), _soundModel.GetStartSpinSound(), _multiEngineSlotParams.Params[engineIndex].ScatterIcons.Select(icon => icon.IconIndex));
        }
        
        public AbstractIntervalAction GetAction()
        {
            // The lambda hands each engine index from the helper to GetWinLineAction, building a
            // new action per engine on every call.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines, i => GetWinLineAction(i));
        }
    }
}
