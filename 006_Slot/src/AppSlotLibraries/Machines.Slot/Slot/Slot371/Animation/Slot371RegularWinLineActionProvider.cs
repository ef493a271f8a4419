/*
 * Builds the win-line animation for the current spin response. Outside autospins it builds a
 * FastSpinRegularWinLineAction. That action gets the response's view reels and win lines, the line
 * model, the lines object, a spin config, the wild, bonus and scatter icon indexes from the
 * graphics params, and the win sound. During autospins it builds an AutoSpinLineAction from the
 * win lines and the free-spin config. Every dependency is injected and read at action-build time.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FastSpin.Actions.Lines;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot371.Animation;

public class Slot371RegularWinLineActionProvider : ISlotActionProvider
{
    private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
    private readonly IReelSoundModel _soundModel;
    private readonly IReelEngine _reelEngine;
    private readonly ILineModelProvider _lineModelProvider;
    private readonly IReelsLinesObject _reelsLinesObject;
    private readonly IGameConfig _gameConfig;
    private readonly ISlotStateProvider _slotState;
    private readonly IGraphicsSlotParams _slotParams;

    public Slot371RegularWinLineActionProvider(IResponseProvider<SpinResponse> spinResponseProvider,
        IReelSoundModel soundModel,
        IReelEngine reelEngine,
        ILineModelProvider lineModelProvider,
        IReelsLinesObject reelsLinesObject,
        IGameConfig gameConfig,
        ISlotStateProvider slotState,
        IGraphicsSlotParams slotParams)
    {
        _spinResponseProvider = spinResponseProvider;
        _soundModel = soundModel;
        _reelEngine = reelEngine;
        _lineModelProvider = lineModelProvider;
        _reelsLinesObject = reelsLinesObject;
        _gameConfig = gameConfig;
        _slotState = slotState;
        _slotParams = slotParams;
    }

    /// <summary>
    /// Reads the response provider's Current when called, so it must run after the spin response
    /// has been set. Otherwise it animates whatever response is current.
    /// </summary>
    public AbstractIntervalAction GetAction()
    {
        if (!_slotState.IsAutospins)
        {
            return CreateLineAnimation(_spinResponseProvider.Current, _soundModel);
        }

        return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
    }

    private AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
    {
        // Each list holds the IconIndex of every descriptor in the graphics params. An empty
        // descriptor list, such as empty BonusIcons, gives an empty index list.
        var wildIconIds = _slotParams.WildIcons.Select(icon => icon.IconIndex).ToList();
        var bonusIconIds = _slotParams.BonusIcons.Select(icon => icon.IconIndex).ToList();
        var scatterIconIds = _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList();

        // The literal "repeated" is passed through unchanged to the line action.
        return new FastSpinRegularWinLineAction(
            _reelEngine,
            response.ViewReels,
            response.WinLines,
            _lineModelProvider.LineModel,
            _reelsLinesObject,
            GetRegularSpinConfig(),
            "repeated",
            wildIconIds,
            bonusIconIds,
            scatterIconIds,
            soundModelFactory.GetWinSound());
    }

    private AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
    {
        // The autospin path uses only win lines and FreeSpinConfig. It takes no view reels or icon
        // indexes.
        return new AutoSpinLineAction(
            _reelEngine,
            response.WinLines,
            _lineModelProvider.LineModel,
            _reelsLinesObject,
            _gameConfig.FreeSpinConfig,
            soundModelFactory.GetWinSound());
    }

    /// <summary>
    /// Called only from the non-autospin path in this class, so there it returns RegularSpinConfig.
    /// FreeSpinConfig is returned only if autospins are active when it is called.
    /// </summary>
    private ISpinConfig GetRegularSpinConfig()
    {
        if (!_slotState.IsAutospins)
        {
            return _gameConfig.RegularSpinConfig;
        }

        return _gameConfig.FreeSpinConfig;
    }
}
