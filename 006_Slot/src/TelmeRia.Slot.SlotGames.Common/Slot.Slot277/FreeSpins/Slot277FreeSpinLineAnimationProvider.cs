/*
 * Builds the free spins single-line win animation without a box reveal. It runs one
 * FreeSpinLineAction per reel engine in parallel.
 */
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins
{
    public class Slot277FreeSpinLineAnimationProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IMultiReelEngine _multiReelEngines;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IMultiEngineReelsLinesObject _multiEngineReelsLinesObject;
        private readonly IReelSoundModel _soundModel;
        
        public Slot277FreeSpinLineAnimationProvider(IMultiEngineResponseHolder responseHolder,
            IMultiReelEngine multiReelEngines,
            IMultiGameConfig multiGameConfig,
            ILineModelProvider lineModelProvider,
            IMultiEngineReelsLinesObject multiEngineReelsLinesObject,
            IReelSoundModel soundModel)
        {
            _responseHolder = responseHolder;
            _multiReelEngines = multiReelEngines;
            _multiGameConfig = multiGameConfig;
            _lineModelProvider = lineModelProvider;
            _multiEngineReelsLinesObject = multiEngineReelsLinesObject;
            _soundModel = soundModel;
        }

        public WinLineActionType ActionType => WinLineActionType.SingleLine;
        
        public AbstractIntervalAction GetAction()
        {
            // For engine i this uses the i-th win lines, render object and game config, with the
            // shared line model and win sound. SubWinLines, MultiLinesRenderObjects and
            // GameConfigs must each cover every index of ReelEngines.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngines.ReelEngines,
                i => new FreeSpinLineAction(_multiReelEngines.ReelEngines[i], _responseHolder.SubWinLines[i],
                    _lineModelProvider.LineModel,
                    _multiEngineReelsLinesObject.MultiLinesRenderObjects[i],
                    _multiGameConfig.GameConfigs[i].FreeSpinConfig,
                    _soundModel.GetWinSound()));
        }
    }
}
