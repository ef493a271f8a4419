/*
 * Builds the free-spin win-line animation for all reel engines, reported under
 * WinLineActionType.FreeSpin. GetAction has MultiEngineUtils create one action per engine and run
 * them in parallel. Each action is fed that engine's reel engine, win lines, line model, line
 * render object and free-spin config, plus the win sound.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot137.Animations.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot317.ActionProviders.FreeSpins
{
    internal class  Slot317FreeSpinWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        public WinLineActionType ActionType => WinLineActionType.FreeSpin;
        
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly Core.Sounds.IReelSoundModel _soundModel;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly IMultiEngineSlotParams _multiEngineSlotParams;
        private readonly Core.ReelsSceneObjects.IMultiEngineReelsLinesObject _multiEngineReelsLinesObject;

        public Slot317FreeSpinWinLineActionProvider(IMultiReelEngine multiReelEngine,
                                                    IMultiEngineResponseHolder responseHolder,
                                                    Core.Sounds.IReelSoundModel soundModel, IMultiGameConfig multiGameConfig, IMultiEngineSlotParams multiEngineSlotParams, Core.ReelsSceneObjects.IMultiEngineReelsLinesObject multiEngineReelsLinesObject)
        {
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _soundModel = soundModel;
            _multiGameConfig = multiGameConfig;
            _multiEngineSlotParams = multiEngineSlotParams;
            _multiEngineReelsLinesObject = multiEngineReelsLinesObject;
        }

        private AbstractIntervalAction GetWinLineAction(int engineIndex)
        {
            // Unlike the scatter providers, this passes no view reels, start-spin sound or scatter
            // icons. Every indexed collection needs an entry for each engine index, or the lookup
            // throws.
            return new Slot137FreeSpinLineAction(_multiReelEngine.ReelEngines[engineIndex],
                                                 _responseHolder.SubWinLines[engineIndex],
                                                 _multiEngineSlotParams.MultiLineModels[engineIndex],
                                                 _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                                                 _multiGameConfig.GameConfigs[engineIndex].FreeSpinConfig, _soundModel.GetWinSound());
        }
        
        public AbstractIntervalAction GetAction()
        {
            // Each engine index from the helper goes through GetWinLineAction, so every request
            // builds new per-engine actions.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines, i => GetWinLineAction(i));
        }
    }
}
