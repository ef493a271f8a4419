/*
 * Supplies Slot308's regular-spin line animations. Manual spins get a
 * Slot308RegularSpinNoWinLineAction in "repeated" mode, with the wild, bonus and scatter icon
 * index sets from the base class. Auto spins draw no lines. Instead they wrap the icons
 * controller's timed animation of every non-scatter winning position in a LazyTaskAction bound to
 * the current stage's cancellation token.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using JetBrains.Annotations;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using System.Linq;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.Config;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot308.Animations;

internal class Slot308RegularAnimationComponent : RegularSpinAnimationComponent
{
    private readonly IReelEngine _engine;
    private readonly IStageHolder _stage;
    private readonly IReelsLinesObject _linesRender;
    private readonly Slot308IconsAnimationController _iconsAnimation;
    private readonly IResponseProvider<SpinResponse> _response;
    private readonly ILineModelProvider _lineProvider;
    
    public Slot308RegularAnimationComponent(IReelEngine engine, ILineModelProvider lineProvider,
        IReelsLinesObject linesRender, IStageHolder stage, Slot308IconsAnimationController iconsAnimation, IResponseProvider<SpinResponse> response)
    {
        _iconsAnimation = iconsAnimation;
        _lineProvider = lineProvider;
        _linesRender = linesRender;
        _response = response;
        _engine = engine;
        _stage = stage;
    }
    
    protected override AbstractIntervalAction CreateLineAnimation(
        SpinResponse response,
        IReelSoundModel soundModelFactory)
    {
        // The regular spin config comes from GetRegularSpinConfig, not from the response. The win
        // sound is read from the passed sound model on each call.
        return new Slot308RegularSpinNoWinLineAction(
            _engine, response.ViewReels, response.WinLines,
            _lineProvider.LineModel, _linesRender, GetRegularSpinConfig(),
            "repeated", _wildsIconsIndexes, _bonusIconsIndexes, _scatterIconsIndexes,
            soundModelFactory.GetWinSound(), null);
    }

    protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(
        SpinResponse response, IReelSoundModel soundModelFactory)
    {
        // Captured once when the action is built, so cancelling the stage that was current at that
        // time cancels the icon animation.
        var token = _stage.CurrentStage.StageCancellationToken;
        // Reads the response holder's current response instead of the response parameter. Win
        // lines with icons {0,1,2} and {2,7} give [0,1,2,7], so each position is animated once.
        var nonScatters = _response.Current.WinLines.Where(x => !x.IsScatter).SelectMany(x => x.IconsIndexes).Distinct().ToList();
        
        // The lambda ignores its own parameter and passes the stage token captured above, with
        // isScatter false, so the regular win sound plays.
        return new LazyTaskAction(
            t => _iconsAnimation.AnimateWinIconsAsync(nonScatters, false, token),
            token);
    }
}
