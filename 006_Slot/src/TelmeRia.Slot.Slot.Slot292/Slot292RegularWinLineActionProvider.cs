/*
 * Builds the regular-spin win-line action for every reel engine and combines the per-engine
 * actions with CreateAllEnginesParallelAction. For engine index i, each argument is the i-th entry
 * of the engines, response sub-reels, sub win lines, line models, render objects and game configs.
 * So all these lists must be indexed by the same engine order. Outside autospins, each engine gets
 * a RegularSpinLineAction with "repeated" and that engine's wild, bonus and scatter icon indices.
 * During autospins, each engine gets a lighter AutoSpinLineAction instead.
 */
using System.Linq;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot292
{
    /// <summary>
    /// Registered under WinLineActionType.RegularSpin, the same key the after-stop worker asks the
    /// win-line factory for.
    /// </summary>
    public class Slot292RegularWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IMultiEngineReelsLinesObject _reelsLinesObject;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IMultiEngineSlotParams _slotParams;
        private readonly IMultiReelEngine _reelEngines;
        private readonly IMultiGameConfig _gameConfigs;
        private readonly IReelSoundModel _reelSoundModel;
        private readonly ISlotStateProvider _stateProvider;

        public Slot292RegularWinLineActionProvider(IMultiEngineReelsLinesObject reelsLinesObject, IMultiEngineResponseHolder responseHolder, ISlotStateProvider slotStateProvider, IMultiEngineSlotParams slotParams, IMultiReelEngine reelEngines, IMultiGameConfig gameConfigs, IReelSoundModel reelSoundModel, ISlotStateProvider stateProvider)
        {
            _reelsLinesObject = reelsLinesObject;
            _responseHolder = responseHolder;
            _slotStateProvider = slotStateProvider;
            _slotParams = slotParams;
            _reelEngines = reelEngines;
            _gameConfigs = gameConfigs;
            _reelSoundModel = reelSoundModel;
            _stateProvider = stateProvider;
        }

        public WinLineActionType ActionType => WinLineActionType.RegularSpin;

        public AbstractIntervalAction GetAction()
        {
            // IsAutospins is read on every call, so one provider instance switches between the two
            // action kinds as autospin mode turns on and off.
            if (!_stateProvider.IsAutospins)
            {
                // The icon index lists are copied with ToList when the action is built. With
                // Slot292SlotParams, engine 0 would get wilds 1, 20, 21 and 22 and scatters 12 and
                // 13.
                return _reelEngines.ReelEngines.CreateAllEnginesParallelAction(
                    i => new RegularSpinLineAction(
                        _reelEngines.ReelEngines[i],
                        _responseHolder.SubViewReels[i],
                        _responseHolder.SubWinLines[i],
                        _slotParams.MultiLineModels[i],
                        _reelsLinesObject.MultiLinesRenderObjects[i],
                        _slotStateProvider.GetSpinConfig(_gameConfigs.GameConfigs[i]),
                        "repeated",
                        _slotParams.Params[i].WildIcons.Select(icon => icon.IconIndex).ToList(),
                        _slotParams.Params[i].BonusIcons.Select(icon => icon.IconIndex).ToList(),
                        _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex).ToList(),
                        _reelSoundModel.GetWinSound()));
            }

            // The autospin variant takes no view reels and no icon lists, only the win lines, line
            // model, render object, spin config and win sound.
            return _reelEngines.ReelEngines.CreateAllEnginesParallelAction(
                i => new AutoSpinLineAction(
                    _reelEngines.ReelEngines[i],
                    _responseHolder.SubWinLines[i],
                    _slotParams.MultiLineModels[i],
                    _reelsLinesObject.MultiLinesRenderObjects[i],
                    _slotStateProvider.GetSpinConfig(_gameConfigs.GameConfigs[i]),
                    _reelSoundModel.GetWinSound()));
        }
    }
}
