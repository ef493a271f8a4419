/*
 * Builds the win-line action played at the BeginReSpins step. If at least one engine's response
 * win lines are not null or empty, every reel engine gets a Slot305ScatterLineAction. Each one is
 * fed from that engine's view reels, win lines, line model, render object, spin config and scatter
 * icon indexes. Otherwise a zero-length EmptyIntervalAction is returned.
 */
namespace TelmeRia.Slot.Slot.Slot356.Actions.ReSpins
{
    using System.Linq;
    using TelmeRia.Core.ReelsSceneObjects;
    using TelmeRia.Core.Sounds;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Slot.Actions;
    using TelmeRia.Slot.Actions.Lines;
    using TelmeRia.Slot.Common.Infra;
    using TelmeRia.Slot.MultiEngine;
    using TelmeRia.Slot.Slot.Slot305.Animations.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    
    internal class Slot356BeginReSpinsWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IMultiEngineSlotParams _multiEngineSlotParams;
        private readonly IMultiEngineReelsLinesObject _multiEngineReelsLinesObject;

        public WinLineActionType ActionType => WinLineActionType.BeginReSpins;

        public Slot356BeginReSpinsWinLineActionProvider(
            IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder,
            IReelSoundModel soundModel,
            IMultiGameConfig multiGameConfig,
            ISlotStateProvider slotStateProvider,
            IMultiEngineSlotParams multiEngineSlotParams,
            IMultiEngineReelsLinesObject multiEngineReelsLinesObject)
        {
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _soundModel = soundModel;
            _multiGameConfig = multiGameConfig;
            _slotStateProvider = slotStateProvider;
            _multiEngineSlotParams = multiEngineSlotParams;
            _multiEngineReelsLinesObject = multiEngineReelsLinesObject;
        }

        /// <summary>
        /// The slot state provider picks the spin config from this engine's game config. The
        /// scatter icon indexes are projected with a deferred Select, so the projection runs only
        /// when the action enumerates the sequence.
        /// </summary>
        private AbstractIntervalAction GetWinLineAction(int engineIndex) =>
            new Slot305ScatterLineAction(
                _multiReelEngine.ReelEngines[engineIndex],
                _responseHolder.SubViewReels[engineIndex],
                _responseHolder.SubWinLines[engineIndex],
                _multiEngineSlotParams.MultiLineModels[engineIndex],
                _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                _slotStateProvider.GetSpinConfig(_multiGameConfig.GameConfigs[engineIndex]),
                animation: "repeated",
                _soundModel.GetWinSound(),
                _soundModel.GetStartSpinSound(),
                scatterIcons: _multiEngineSlotParams.Params[engineIndex].ScatterIcons.Select(icon => icon.IconIndex));

        public AbstractIntervalAction GetAction() =>
            !_responseHolder.SubWinLines.All(i => i.IsNullOrEmpty())
                ? _multiReelEngine.ReelEngines.CreateAllEnginesParallelAction(i => GetWinLineAction(i))
                : new EmptyIntervalAction(0);
    }
}
