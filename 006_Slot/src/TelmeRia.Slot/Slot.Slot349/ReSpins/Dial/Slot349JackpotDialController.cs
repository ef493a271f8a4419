/*
 * Drives the jackpot re-spin dial: an arrow that steps one position per jackpot re-spin icon on
 * the view reels, a pair of lit separators at the arrow's position, a middle badge for the
 * double-jackpot mode and labels holding prize values. InitValues or RestoreValues must run first,
 * since they fill the separator list that every animation indexes. Animations are built as series
 * and parallel actions and run through the frame pulse under the caller's token. Positions are
 * counts of jackpot icons in the current spin or, without one, in the start-game reels.
 */
namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Dial;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using Model;
using Model.Spin;
using Api.Dto.Spin;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Scene;
using Monosyne.Actions;
using ReSpins.Icons;
using Configs;
using Slots.Common.Helpers;
using Slots.Common.Utils;

public class Slot349JackpotDialController(
    ISlotSceneProvider sceneProvider,
    IResponseProvider<Slot349MaasSpinModel> responseProvider,
    IResponseProvider<Slot349MaasStartGameModel> startGameResponseProvider,
    Slot349StickyIconsProvider stickyIconsProvider,
    IFramePulse framePulse,
    Slot349Config config,
    IResponseProvider<SpinResponse> spinResponseProvider
    )
{
  private const int AnimationDelay = 1000;
  
  private const int SeparatorCount = 15;
  
  private const string DialId = "dial";
  private const string DialValues = "dial_values";
  private const string DialMiddle = "dial_middle";
  private const string DialMiddleDouble = "2x";
  private const string ArrowId = "arrow";
  
  private const string Separator = "win_separator_{0}";
  
  private const string StaticTemplate = "static_{0}";

  private readonly Lazy<ControlNode> _dial = new(() => sceneProvider.GameScene.FindById<ControlNode>(DialId));
  private readonly Lazy<ControlNode> _dialMiddle = new(() => sceneProvider.GameScene.FindById<ControlNode>(DialMiddle));
  private readonly Lazy<ContainerNode> _dialValuesNode = new(() => sceneProvider.GameScene.FindById<ContainerNode>(DialValues));
  
  private readonly IResponseProvider<SpinResponse> _spinResponseProvider = spinResponseProvider;
  /// <summary>
  /// Filled by InitSeparators with nodes win_separator_0 to win_separator_15; position n lights
  /// entries n - 1 and n.
  /// </summary>
  private List<ControlNode> _separators = [];
  private readonly IResponseProvider<Slot349MaasSpinModel> _responseProvider = responseProvider;
  private readonly IResponseProvider<Slot349MaasStartGameModel> _startGameResponseProvider = startGameResponseProvider;
  private readonly Slot349StickyIconsProvider _stickyIconsProvider = stickyIconsProvider;
  private readonly IFramePulse _framePulse = framePulse;
  private readonly Slot349Config _config = config;

  public void InitValues()
  {
    InitSeparators();
    SetDialMode();
    SetValues(_responseProvider.Current.JackPotReSpinPrizes);
  }

  public void RestoreValues()
  {
    InitSeparators();
    SetDialMode();
    SetValues(_startGameResponseProvider.Current.JackPotReSpinPrizes);
  }

  /// <summary>
  /// Jumps straight to the final position without stepping: separators are cleared, the arrow takes
  /// the static state for that position, then the matching separators light.
  /// </summary>
  public Task RestoreDialAnimationAsync(CancellationToken token)
  {
    var finalPosition = GetFinalPosition();
    var seriesCommands = ClearSeparators();
    var arrow = _dial.Value.FindById<ControlNode>(ArrowId);
    var sequence = AddSeparator(finalPosition);
    
    return _framePulse
      .StartActionSafeAsync(new SeriesAction(seriesCommands,
        new FuncIntervalAction(() => { arrow.PostStateMachineEvent(string.Format(StaticTemplate, finalPosition.ToString())); }), sequence), token).WithCancellation(token);
  }

  public Task ResetDial(CancellationToken token)
  {
    var arrow = _dial.Value.FindById<ControlNode>(ArrowId);

    // The middle badge is reset at once, outside the action sequence.
    _dialMiddle.Value.PostStateMachineEvent("default");
    return _framePulse
      .StartActionSafeAsync(new SeriesAction(
        new FuncIntervalAction(() => { arrow.PostStateMachineEvent(string.Format(StaticTemplate, "0")); }),
        ClearSeparators()), token).WithCancellation(token);
  }
  
  public Task MoveDialAsync(CancellationToken token)
  {
    var stickyIcons = _stickyIconsProvider.GetNewStickyIcons();

    // Without new sticky icons in this spin the arrow stays where it is.
    if (!stickyIcons.Any())
    {
      return Task.CompletedTask;
    }
    
    var currentPosition = GetCurrentPosition();
    var finalPosition = GetFinalPosition();
    var arrow = _dial.Value.FindById<ControlNode>(ArrowId);
    var intervals = new List<AbstractIntervalAction>();

    // Steps from the previous count to the new one: a previous count of 3 and a new count of 5
    // posts move_3, waits, posts move_4, waits, then lights separators 4 and 5. When the new count
    // is not greater, no step is queued.
    for (var i = currentPosition; i < finalPosition; i++)
    {
      var position = i;
      intervals.Add(new FuncIntervalAction(() => { arrow.PostStateMachineEvent("move_" + position); }));
      intervals.Add(new Actions.DelayAction(AnimationDelay));
    }

    return _framePulse
      .StartActionSafeAsync(new SeriesAction(
        ClearSeparators(),
        new SeriesAction(intervals),
        AddSeparator(finalPosition)), token).WithCancellation(token);
  }
  private AbstractIntervalAction AddSeparator(int finalPosition)
  {
    // Position 0 has no separator to light.
    if (finalPosition == 0)
      return new EmptyIntervalAction();
    var separator = _separators[finalPosition - 1];
    var additionalSeparator = _separators[finalPosition];

    return new ParallelInterval(
      new FuncIntervalAction(() => { separator.PostStateMachineEvent("start"); }),
      new FuncIntervalAction(() => { additionalSeparator.PostStateMachineEvent("start"); })
    );
  }

  private void InitSeparators()
  {
    for (var i = 0; i <= SeparatorCount; i++)
    {
      _separators.Add(_dial.Value.FindById<ControlNode>(string.Format(Separator, i.ToString())));
    }
  }

  private void SetDialMode()
  {
    _dialMiddle.Value.PostStateMachineEvent(_spinResponseProvider.Current.ReSpinModeId == _config.ParamsConfig.DoubleJackpotReSpinModeId ? 
      DialMiddleDouble : 
      "default");
  }

  private AbstractIntervalAction ClearSeparators()
  {
    var list = new List<AbstractIntervalAction>();

    foreach (var separator in _separators)
    {
      list.Add(new FuncIntervalAction(() => { separator.PostStateMachineEvent("default"); }));
    }

    // The clear actions come from the list as it is at call time, each posting default to one
    // separator, all in parallel.
    return new ParallelInterval(list.ToList());
  }

  private int GetFinalPosition()
  {
    var finalPosition = (_responseProvider.Current != null
        ? _responseProvider.Current.ViewReels
        : _startGameResponseProvider.Current.ViewReels)
      .SelectMany(reel => reel)
      .Count(icon => icon == _config.Icons.JackpotReSpinIcon);
    return finalPosition;
  }
  private int GetCurrentPosition()
  {
    // Compares against the previous spin's reels; with no previous response the start-game reels
    // serve as the baseline.
    var finalPosition = (_responseProvider.Previous != null
        ? _responseProvider.Previous.ViewReels
        : _startGameResponseProvider.Current.ViewReels)
      .SelectMany(reel => reel)
      .Count(icon => icon == _config.Icons.JackpotReSpinIcon);
    return finalPosition;
  }

  private void SetValues(Slot349JackPotReSpinPrizes values)
  {
    // Prize 0 gets no label: Prizes[i] goes into value_(i - 1), so with five prizes the labels
    // value_0 to value_3 show prizes 1 to 4.
    for (var i = 1; i < values.Prizes.Count; i++)
    {
      _dialValuesNode.Value
        .FindById<BitmapTextNode>("value_" + (i - 1))
        .TextRenderer.Text = values.Prizes[i].ToShortenedString(3, 1);
    }
  }
}
