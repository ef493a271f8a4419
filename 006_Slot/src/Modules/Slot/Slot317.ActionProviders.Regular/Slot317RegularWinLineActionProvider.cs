/*
 * Supplies the win-line presentation for the Regular win-line type and combines the per-engine
 * actions into one action. For every engine it builds a Slot137RegularSpinLineAction from that
 * engine's reel engine, sub view reels, sub win lines, line model, line render objects and win
 * sound. The spin config comes from MultiEngineUtils.GetSpinConfig, using the slot state and the
 * engine's game config. The action also receives the engine's wild, bonus and scatter icon
 * indices. All per-engine collections are read at the same engineIndex and so must share one
 * order.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot137.Animations.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot317.ActionProviders.Regular
{
    internal class Slot317RegularWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IMultiEngineSlotParams _multiEngineSlotParams;
        private readonly IMultiEngineReelsLinesObject _multiEngineReelsLinesObject;
            
        public Slot317RegularWinLineActionProvider(IMultiReelEngine multiReelEngine, IMultiEngineResponseHolder responseHolder, IReelSoundModel soundModel, IMultiGameConfig multiGameConfig, ISlotStateProvider slotStateProvider, IMultiEngineSlotParams multiEngineSlotParams, IMultiEngineReelsLinesObject multiEngineReelsLinesObject)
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
        /// Identifies this provider as the Regular presentation, as opposed to the BeginReSpin
        /// scatter provider in the re-spin action providers.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.Regular;

        /// <summary>
        /// The wild, bonus and scatter index lists are materialised with ToList. Each is therefore
        /// a snapshot of the params taken when the action is built, and is not re-read later.
        /// </summary>
        private AbstractIntervalAction GetWinLineAction(int engineIndex)
        {
            return new Slot137RegularSpinLineAction(
                _multiReelEngine.ReelEngines[engineIndex],
                _responseHolder.SubViewReels[engineIndex],
                _responseHolder.SubWinLines[engineIndex],
                _multiEngineSlotParams.MultiLineModels[engineIndex],
                _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                MultiEngineUtils.GetSpinConfig(_slotStateProvider, _multiGameConfig.GameConfigs[engineIndex]),
                "repeated",
                _multiEngineSlotParams.Params[engineIndex].WildIcons.Select(icon=>icon.IconIndex).ToList(),
                _multiEngineSlotParams.Params[engineIndex].BonusIcons.Select(icon=>icon.IconIndex).ToList(),
                _multiEngineSlotParams.Params[engineIndex].ScatterIcons.Select(icon=>icon.IconIndex).ToList(),
                _soundModel.GetWinSound());
        }
        /// <summary>
        /// The response holder's sub view reels and win lines are read when GetAction is called.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            return _multiReelEngine.ReelEngines.CreateAllEnginesParallelAction(GetWinLineAction);
        }
    }
}
