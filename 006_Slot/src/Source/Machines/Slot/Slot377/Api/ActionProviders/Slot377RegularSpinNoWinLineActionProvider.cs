/*
 * Picks and builds the animation shown after a spin that has no line win to celebrate, based on
 * the current spin response and the slot state. GetAction tests its cases in a fixed order. A
 * scatter spin chains the auto-spin line animation with a scatter animation. Free spins, a pick
 * bonus start or autospins use the auto-spin animation alone. A manual regular spin gets the
 * regular line animation, which also receives wild, bonus and scatter icon lists. Every builder
 * reads the current response's view reels and win lines, plus the spin config chosen by
 * GetRegularSpinConfig.
 */
namespace TelmeRia.Slot.Slot.Slot377.ActionProviders;

using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot377.Animations;
using TelmeRia.Slot.Slot.Slot377.Configs;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;
using System.Linq;

public class Slot377RegularSpinNoWinLineActionProvider : ISlotActionProvider<WinLineActionType>
{
    private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
    private readonly IReelSoundModel _soundModel;
    private readonly IReelEngine _reelEngine;
    private readonly ILineModelProvider _lineModelProvider;
    private readonly IReelsLinesObject _reelsLinesObject;
    private readonly IGameConfig _gameConfig;
    private readonly ISlotStateProvider _slotState;
    private readonly IGraphicsSlotParams _slotParams;
    private readonly ICondition _isPickBonusStart;
    private readonly Slot377IconsConfig _iconsConfig;

    public WinLineActionType ActionType { get; } = WinLineActionType.RegularSpin;

    public Slot377RegularSpinNoWinLineActionProvider(IResponseProvider<SpinResponse> spinResponseProvider, IReelSoundModel soundModel, IReelEngine reelEngine, ILineModelProvider lineModelProvider, IReelsLinesObject reelsLinesObject, IGameConfig gameConfig, ISlotStateProvider slotState, IGraphicsSlotParams slotParams, IConditionProvider conditionProvider, Slot377IconsConfig iconsConfig)
    {
        _spinResponseProvider = spinResponseProvider;
        _soundModel = soundModel;
        _reelEngine = reelEngine;
        _lineModelProvider = lineModelProvider;
        _reelsLinesObject = reelsLinesObject;
        _gameConfig = gameConfig;
        _slotState = slotState;
        _slotParams = slotParams;
        // The condition is fetched by name once here, but IsSatisfied is called on each GetAction,
        // so it reflects the state at that moment.
        _isPickBonusStart = conditionProvider.GetCondition<ICondition>("IsPickBonusStart");
        _iconsConfig = iconsConfig;
    }

    /// <summary>
    /// The scatter test comes first, so a scatter spin during free spins or autospins still gets
    /// the scatter animation appended. The manual regular animation applies only when none of
    /// scatter, free spins, pick bonus start or autospins holds.
    /// </summary>
    public AbstractIntervalAction GetAction()
    {
        if (_spinResponseProvider.Current.IsScatter)
        {
            // The auto-spin line animation is the first action in the series and the scatter
            // animation the second.
            return new Monosyne.Actions.SeriesAction(CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel), CreateScatterAnimation(_spinResponseProvider.Current, _soundModel));
        }

        if (_slotState.IsFreespins)
        {
            return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
        }

        if (_isPickBonusStart.IsSatisfied())
        {
            return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
        }

        if (!_slotState.IsAutospins)
        {
            return CreateLineAnimation(_spinResponseProvider.Current, _soundModel);
        }

        return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
    }

    private AbstractIntervalAction CreateScatterAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
    {
        // Scatter icon ids come from the graphics params, not from the icons config used by the
        // auto-spin builder.
        return new Slot377ScatterNoWinLineAction(
            _reelEngine,
            response.ViewReels,
            response.WinLines,
            _lineModelProvider.LineModel,
            _reelsLinesObject,
            GetRegularSpinConfig(),
            "repeated",
            soundModelFactory.GetWinSound(),
            soundModelFactory.GetStartSpinSound(), _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList());
    }

    private AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
    {
        // Wild, bonus and scatter icons are reduced to their IconIndex values and handed over as
        // three separate lists.
        var wilds = _slotParams.WildIcons.Select(icon => icon.IconIndex).ToList();
        var bonuses = _slotParams.BonusIcons.Select(icon => icon.IconIndex).ToList();
        var scatters = _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList();

        return new Slot377RegularSpinNoWinLineAction(
            _reelEngine,
            response.ViewReels,
            response.WinLines,
            _lineModelProvider.LineModel,
            _reelsLinesObject,
            GetRegularSpinConfig(),
            "repeated", wilds,
            bonuses,
            scatters,
            soundModelFactory.GetWinSound());
    }
    
    private AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
    {
        // Both sound arguments receive the same win sound. ScatterIcons[0] is the draw id whose
        // icons are left out of the per-icon animation, so the icons config must list at least one
        // scatter icon. 1500 is the hold between starting and stopping each icon's animation.
        return new Slot377AutoSpinNoWinLineAction(
            _reelEngine, 
            response.ViewReels, 
            response.WinLines, 
            _lineModelProvider.LineModel, 
            _reelsLinesObject,
            GetRegularSpinConfig(),
            soundModelFactory.GetWinSound(), 
            soundModelFactory.GetWinSound(),
            _iconsConfig.ScatterIcons[0],
            1500);
    }
    
    /// <summary>
    /// Autospins select FreeSpinConfig, even on a round that is not a free spin; every other case
    /// selects RegularSpinConfig.
    /// </summary>
    private ISpinConfig GetRegularSpinConfig()
    {
        return _slotState.IsAutospins ? _gameConfig.FreeSpinConfig : _gameConfig.RegularSpinConfig;
    }
}
