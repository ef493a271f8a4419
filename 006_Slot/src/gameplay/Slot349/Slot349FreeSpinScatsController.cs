/*
 * Drives the two free-spin pot displays, a coin value and an "X" multiplier, by writing their
 * bitmap texts and playing "default"/"show" events on their highlight nodes through the frame
 * pulse. Pot data comes from the scats data provider and the re-spin response, and the nodes come
 * from the scats holder. _oldMultiplierValue and _oldCoinValue are the shared running totals.
 * InitReSpinsStartScatterPotsAsync or UpdateScatterPotsAsync must run before
 * FlashAndUpdatePotValue, because FlashAndUpdatePotValue only adds increments onto the totals
 * those methods set. FlashPotsAsync finishes a sequence by handing the win to the footer total-win
 * controller.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Data;
using TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Ui;
using TelmeRia.Slot.Slot.Slot349.Model.Spin;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using XLog;

namespace TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Controller
{
  public class Slot349FreeSpinScatsController
  {
    /// <summary>
    /// Number of staggered flash rounds FlashPotsAsync builds.
    /// </summary>
    private const int MaxExplosions = 3;
    private const int AnimationDelay = 1000;
    private const int DigitAnimationDelay = 1650;
    private const string MultiplierTemplate = "X{0}";

    private readonly ISlot349ScatsDataProvider _dataProvider;
    private readonly Slot349FreeSpinScatsHolder _scatsHolder;
    private readonly IFramePulse _framePulse;
    private readonly IBetManagerProvider _betManagerProvider;
    private readonly IFooterFreeSpinsTotalWinController _spinsTotalWinController;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly IActivityReSpinDetector _activityReSpinDetector;
    /// <summary>
    /// Running totals shown on the pots, reset from provider data and then grown by
    /// FlashAndUpdatePotValue increments.
    /// </summary>
    private int _oldMultiplierValue;
    private long _oldCoinValue;
    private readonly IResponseProvider<Slot349MaasSpinModel> _reSpinResponseProvider;

    private static readonly Logger Log = LogManager.Default.GetLogger("Slot349FreeSpinScatsController");

    public Slot349FreeSpinScatsController(ISlot349ScatsDataProvider dataProvider,
      Slot349FreeSpinScatsHolder scatsHolder, IFramePulse framePulse, IBetManagerProvider betManagerProvider,
      IFooterFreeSpinsTotalWinController spinsTotalWinController, IResponseProvider<SpinResponse> responseProvider,
      IActivityReSpinDetector activityReSpinDetector, IResponseProvider<Slot349MaasSpinModel> reSpinResponseProvider)
    {
      _dataProvider = dataProvider;
      _scatsHolder = scatsHolder;
      _framePulse = framePulse;
      _betManagerProvider = betManagerProvider;
      _spinsTotalWinController = spinsTotalWinController;
      _responseProvider = responseProvider;
      _activityReSpinDetector = activityReSpinDetector;
      _reSpinResponseProvider = reSpinResponseProvider;
    }

    public void ResetScatterValues()
    {
      var valueTextNode = _scatsHolder.GetTextNode(Slot349ScatType.Value);
      var multiplierTextNode = _scatsHolder.GetTextNode(Slot349ScatType.Multiplier);

      // Starting coin value is the feature bet times the line count, e.g. 2 * 20 shows 40, while
      // the multiplier resets to "X1".
      var value = _betManagerProvider.BetManager.Feature.Value * _betManagerProvider.BetManager.LinesCount;

      valueTextNode.TextRenderer.Text = value.ToShortenedStringDefaultSlotValues();
      multiplierTextNode.TextRenderer.Text = string.Format(MultiplierTemplate, 1.ToString());
    }

    public Task DoublePotsPrizeAsync(CancellationToken token)
    {
      // Read once when the method is called; the lambdas below write its values only when their
      // actions actually run.
      Slot349DoubledRespin data = _reSpinResponseProvider.Current.DoubledRespin;
      var valueTextNode = _scatsHolder.GetTextNode(Slot349ScatType.Value);
      var multiplierTextNode = _scatsHolder.GetTextNode(Slot349ScatType.Multiplier);
      // Value text is replaced at the moment the action starts, so the new number is already
      // visible when the "show" animation plays.
      var showValueAction = new SeriesAction(new FuncIntervalAction(() =>
        {
          valueTextNode.TextRenderer.Text = data.AccumulatedCoinValue.ToShortenedStringDefaultSlotValues();
        }, true),
        _scatsHolder.GetAnimNode(Slot349ScatType.Value).PostStateMachineEventAndWait("show"));

      var showMultiplierAction = new SeriesAction(
        new FuncIntervalAction(
          () =>
          {
            multiplierTextNode.TextRenderer.Text =
              string.Format(MultiplierTemplate, data.AccumulatedMultiplierValue.ToShortenedStringDefaultSlotValues());
          }, true),
        _scatsHolder.GetAnimNode(Slot349ScatType.Multiplier).PostStateMachineEventAndWait("show"));

      // Value pot first, then AnimationDelay, then the multiplier pot, all cancellable through
      // token.
      return _framePulse.StartActionSafeAsync(
        new SequenceInterval(
          showValueAction,
          new DelayAction(AnimationDelay),
          showMultiplierAction
        ),
        token);
    }

    /// <summary>
    /// Three rounds start after delays of 0, AnimationDelay and 2 * AnimationDelay and run in
    /// parallel, each replaying default then show on both pots. After all rounds finish, the footer
    /// digit animation starts and DigitAnimationDelay is awaited.
    /// </summary>
    public Task FlashPotsAsync(CancellationToken token)
    {
      try
      {
        var delay = 0;
        var actions = new List<AbstractIntervalAction>();
        var valueAnimNode = _scatsHolder.GetAnimNode(Slot349ScatType.Value);
        var multiplierAnimNode = _scatsHolder.GetAnimNode(Slot349ScatType.Multiplier);

        for (int i = 0; i < MaxExplosions; i++)
        {
          actions.Add(new SeriesAction(new DelayAction(delay),
            new ParallelInterval(
              new SeriesAction(
                multiplierAnimNode.PostStateMachineEventAndWait("default"),
                multiplierAnimNode.PostStateMachineEventAndWait("show")), new SeriesAction(
                valueAnimNode.PostStateMachineEventAndWait("default"),
                valueAnimNode.PostStateMachineEventAndWait("show")))));
          // Staggers the next round by one AnimationDelay.
          delay += AnimationDelay;
        }

        return _framePulse.StartActionSafeAsync(
          new SeriesAction(new ParallelInterval(actions),
            new FuncIntervalAction(() => { _spinsTotalWinController?.StartDigitAnimation(
              GetWinValue()
              ); }, true),
            new DelayAction(DigitAnimationDelay)),
          token);
      }
      catch (System.Exception)
      {
      }

      return Task.CompletedTask;
    }

    /// <summary>
    /// On the last re-spin the footer counts up to this spin's WinAmount; otherwise it counts up to
    /// the accumulated FreeSpinsAmount.
    /// </summary>
    private long GetWinValue()
    {
      if (_activityReSpinDetector.IsLastReSpin(_responseProvider.Current, _responseProvider.Previous))
        return _responseProvider.Current.WinAmount;
      return (long)_responseProvider.Current.FreeSpinsAmount;
    }

    /// <summary>
    /// Rebases the running totals on the pot values counted from the current reels, then animates
    /// whichever pots changed.
    /// </summary>
    public Task InitReSpinsStartScatterPotsAsync(CancellationToken token)
    {
      var scatsAccumulations = _dataProvider.ReSpinsInitialValues();

      _oldMultiplierValue = scatsAccumulations.ScatCollection.AccumulatedMultiplierValue;
      _oldCoinValue = scatsAccumulations.ScatCollection.AccumulatedCoinValue;

      return Animate(token, scatsAccumulations);
    }

    /// <summary>
    /// Rebases the running totals on the server accumulations, falling back to start-game data,
    /// then animates the changed pots.
    /// </summary>
    public Task UpdateScatterPotsAsync(CancellationToken token)
    {
      var values = _dataProvider.ScatterValues();
      _oldMultiplierValue = values.ScatCollection.AccumulatedMultiplierValue;
      _oldCoinValue = values.ScatCollection.AccumulatedCoinValue;

      return Animate(token, values);
    }

    /// <summary>
    /// Adds an increment to the chosen pot's running total and shows the sum, e.g. old multiplier 3
    /// plus value 2 shows "X5" and stores 5. The highlight is then replayed.
    /// </summary>
    public Task FlashAndUpdatePotValue(long value, Slot349ScatType type, CancellationToken token)
    {
      var textNode = _scatsHolder.GetTextNode(type);

      if (type == Slot349ScatType.Multiplier)
      {
        textNode.TextRenderer.Text =
          string.Format(MultiplierTemplate, (_oldMultiplierValue + value).ToShortenedStringDefaultSlotValues());
        // The multiplier total is an int, so the long increment is narrowed here.
        _oldMultiplierValue += (int)value;
      }
      else
      {
        textNode.TextRenderer.Text = (_oldCoinValue + value).ToShortenedStringDefaultSlotValues();
        _oldCoinValue += value;
      }

      var controlNode = _scatsHolder.GetAnimNode(type);

      var animationAction = new SeriesAction(
        controlNode.PostStateMachineEventAndWait("default"),
        controlNode.PostStateMachineEventAndWait("show")
      );

      return _framePulse.StartActionSafeAsync(animationAction, token);
    }
    
    /// <summary>
    /// Only pots whose displayed text differs from the new value are rewritten and flashed; the
    /// returned task completes when every started animation ends, or at once if none changed.
    /// </summary>
    private Task Animate(CancellationToken token, Slot349ScatsAccumulations values)
    {
      var tasks = new List<Task>();

      var valueTextNode = _scatsHolder.GetTextNode(Slot349ScatType.Value);
      var multiplierTextNode = _scatsHolder.GetTextNode(Slot349ScatType.Multiplier);

      if (CompareValue(valueTextNode, values.ScatCollection.AccumulatedCoinValue))
      {
        valueTextNode.TextRenderer.Text = values.ScatCollection.AccumulatedCoinValue.ToShortenedStringDefaultSlotValues();
        var valueControlNode = _scatsHolder.GetAnimNode(Slot349ScatType.Value);
        var animationAction = new SeriesAction(
          valueControlNode.PostStateMachineEventAndWait("default"),
          valueControlNode.PostStateMachineEventAndWait("show")
        );
        tasks.Add(_framePulse.StartActionSafeAsync(animationAction, token));
      }

      if (CompareMultipliers(multiplierTextNode, values.ScatCollection.AccumulatedMultiplierValue))
      {
        multiplierTextNode.TextRenderer.Text = string.Format(MultiplierTemplate, values.ScatCollection.AccumulatedMultiplierValue.ToShortenedStringDefaultSlotValues());
        var multiplierControlNode = _scatsHolder.GetAnimNode(Slot349ScatType.Multiplier);
        var animationAction = new SeriesAction(
          multiplierControlNode.PostStateMachineEventAndWait("default"),
          multiplierControlNode.PostStateMachineEventAndWait("show")
        );
        tasks.Add(_framePulse.StartActionSafeAsync(animationAction, token));
      }

      return Task.WhenAll(tasks);
    }

    private bool CompareMultipliers(BitmapTextNode textNode, int newValue)
    {
      return textNode.TextRenderer.Text != "X" + newValue;
    }

    /// <summary>
    /// A zero coin value never counts as a change, so the value pot keeps its current text instead
    /// of showing 0.
    /// </summary>
    private bool CompareValue(BitmapTextNode textNode, long newValue)
    {
      if (newValue == 0)
      {
        return false;
      }

      return textNode.TextRenderer.Text != newValue.ToShortenedStringDefaultSlotValues();
    }
  }
}
