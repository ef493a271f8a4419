/*
 * View over the free-spins panel. It looks up text nodes and animated controls by id once, stores
 * balance, win, total win and both multiplier values in fields, and rewrites the matching text
 * whenever a property is set. Animated steps are chained through one-shot subscriptions to
 * state-machine enter actions. MultiplyWin calls back when the multiply animation ends,
 * SetWinWithAnimation calls AddCoins once the win stars have shown, and AddCoins counts balance
 * and total up with an interval action and raises AnimationDone at its end.
 */
namespace TelmeRia.Slot.Footer
{
  using System;
  using System.Collections.Generic;
  using TelmeRia.Core;
  using TelmeRia.Core.Actions;
  using TelmeRia.Shared;
  using TelmeRia.Slot.SlotCommon;
  using Monosyne;
  using Monosyne.Actions;
  using Monosyne.Actions.Interval;
  using Monosyne.Components;
  using Monosyne.Events;
  using Monosyne.Ext;
  using Monosyne.Ext.Utils;
  using Monosyne.Scene.V3;
  using Slots.Common;

  public class FooterWithMultiplierView
  {
    /// <summary>
    /// Duration given to both count-up actions built in BuildAddPointsAction.
    /// </summary>
    protected const int IncrementingDigitActionDuration = 1000;

    private readonly IReadOnlyList<BitmapTextNode> _multiplierTexts;
    private readonly BitmapTextNode _balanceText;
    protected readonly BitmapTextNode _winText;
    private readonly BitmapTextNode _totalWinText;
    private readonly BitmapTextNode _multiplierTextOnFire;
    private readonly ControlNode _multiplierBackground;
    private readonly ControlNode _multiplierFireAnimation;
    private readonly ControlNode _multiplyWinAnimation;
    private readonly ControlNode _multiplierStars;
    private readonly ControlNode _winStars;
    private readonly ControlNode _totalWinStars;
    /// <summary>
    /// Enter action of the multiply animation's "anim" state; MultiplyWin waits for it to be done.
    /// </summary>
    private readonly AbstractIntervalAction _myltiplyWinAnimationAction;
    private readonly AbstractIntervalAction _winStarsAnimationAction;
    /// <summary>
    /// Enter action of the background's "anim_0" state; when it is done, ShowFire copies the fire
    /// multiplier onto the panel.
    /// </summary>
    private readonly AbstractIntervalAction _multiplierBackgroundDelayAction;

    protected long _win;
    private long _totalWin;
    private long _multiplierOnFire;

    private long _balance;
    private long _multiplierOnPanel;

    /// <summary>
    /// Prefix used only in the on-fire text; the panel texts always use "X".
    /// </summary>
    protected virtual string MultiplierSymbol => "X";

    public FooterWithMultiplierView(AbstractNode footerNode)
    {
      if (footerNode == null)
      {
        throw new ArgumentNullException(nameof(footerNode));
      }

	  _multiplyWinAnimation = footerNode.FindById<ControlNode>("multiplier_text_anim");
      _myltiplyWinAnimationAction = _multiplyWinAnimation.StateMachine.FindStateById("anim").EnterAction;
      _multiplierTexts = footerNode.FindAllById<BitmapTextNode>("multiplier_text");
      _balanceText = footerNode.FindById<BitmapTextNode>("balance_text");
      _winText = footerNode.FindById<BitmapTextNode>("win_text");
      _totalWinText = footerNode.FindById<BitmapTextNode>("total_win_text");
      _multiplierFireAnimation = footerNode.FindById<ControlNode>("multiplyLabel");
      _multiplierBackground = footerNode.FindById<ControlNode>("multiplier_bg");
      _multiplierBackgroundDelayAction = _multiplierBackground.StateMachine.FindStateById("anim_0").EnterAction;
      _multiplierStars = footerNode.FindById<ControlNode>("stars_0");
      _winStars = footerNode.FindById<ControlNode>("stars_1");
      _totalWinStars = footerNode.FindById<ControlNode>("stars_2");
      _winStarsAnimationAction = _winStars.StateMachine.FindStateById("show").EnterAction;
      _multiplierTextOnFire = _multiplierFireAnimation.FindById<BitmapTextNode>("multiplierText");

      long zero;

      // Writes 0 to MultiplierOnPanel, zero and Win so every text is set once. The fire multiplier
      // starts at 1, so the first win division in FooterWithMultiplier is by 1.
      Win = zero = MultiplierOnPanel = 0;
      TotalWin = zero;
      Balance = zero;
      MultiplierOnFire = 1;
    }

    /// <summary>
    /// Starts with an empty handler so it can be raised without a null check.
    /// </summary>
    public event Action AnimationDone = () => { };

    public long Balance
    {
      get
      {
        return _balance;
      }

      set
      {
        _balance = value;
        _balanceText.TextLineRenderer.Text = _balance.ToCommaSeparatedString();
      }
    }

    public long MultiplierOnFire
    {
      get
      {
        return _multiplierOnFire;
      }

      set
      {
        _multiplierOnFire = value;
        _multiplierTextOnFire.TextLineRenderer.Text = $"MULTIPLIER = {MultiplierSymbol}{_multiplierOnFire}";
      }
    }

    public long MultiplierOnPanel
    {
      get
      {
        return _multiplierOnPanel;
      }

      set
      {
        _multiplierOnPanel = value;

        // A zero or negative value clears the texts; for example, 4 writes "X4" into every node
        // with id multiplier_text.
        var multiplier = value > 0 ? "X" + _multiplierOnPanel : string.Empty;

        foreach (var text in _multiplierTexts)
        {
          text.TextLineRenderer.Text = multiplier;
        }
      }
    }

    public long TotalWin
    {
      get
      {
        return _totalWin;
      }

      set
      {
        _totalWin = value;
        _totalWinText.TextLineRenderer.Text = _totalWin.ToCommaSeparatedString();
      }
    }

    public long Win
    {
      get
      {
        return _win;
      }

      set
      {
        _win = value;
        _winText.TextLineRenderer.Text = _win.ToCommaSeparatedString();
      }
    }

    /// <summary>
    /// Sends "default" then "show" to restart the win stars, and AddCoins(value) runs once when the
    /// show action is done. The win text shows the value immediately.
    /// </summary>
    public void SetWinWithAnimation(long value)
    {
      EventUtils.SubscribeFireOnceEvent
      (
        callback => _winStarsAnimationAction.Done += callback,
        callback => _winStarsAnimationAction.Done -= callback,
        () => AddCoins(value)
      );

      _winStars.StateMachine.SendEvent(new ParamEvent<string>("default"));
      _winStars.StateMachine.SendEvent(new ParamEvent<string>("show"));

      Win = value;
    }

    /// <summary>
    /// Example with balance 1,000, total 200 and value 300: the count-up runs 1,000 to 1,300 and
    /// 200 to 500, the fields become 1,300 and 500, and AnimationDone fires once.
    /// </summary>
    private void AddCoins(long value)
    {
      _totalWinStars.StateMachine.SendEvent(new ParamEvent<string>("default"));
      _totalWinStars.StateMachine.SendEvent(new ParamEvent<string>("show"));

      AbstractIntervalAction addPointsAction = BuildAddPointsAction(value);

      Action onAnimDone = null;

      onAnimDone = () =>
      {
        AnimationDone();
        addPointsAction.Done -= onAnimDone;
      };

      addPointsAction.Done += onAnimDone;

      // Any running count-up is stopped, and the texts are reset to the stored values before the
      // new one starts.
      _actionActivator.Stop();

      TotalWin = _totalWin;
      Balance = _balance;

      _actionActivator = new ActionActivator(_totalWinText.Game.FramePulse, addPointsAction);
      _actionActivator.Start();

      // The fields are raised only after the action is built from their old values, so a later
      // AddCoins starts from the new totals.
      _balance += value;
      _totalWin += value;
    }

    protected virtual AbstractIntervalAction BuildAddPointsAction(long value)
    {
      var balanceAction = new IncrementingDigitAction
      (
        _balanceText,
        _balance,
        _balance + value,
        IncrementingDigitActionDuration
      );

      var totalAction = new IncrementingDigitAction
      (
        _totalWinText,
        _totalWin,
        _totalWin + value,
        IncrementingDigitActionDuration
      );

      return new ParallelInterval(totalAction, balanceAction);
    }

    /// <summary>
    /// Starts as a placeholder activator with no action so the first AddCoins has something to
    /// stop.
    /// </summary>
    protected ActionActivator _actionActivator = new ActionActivator(new ManualFramePulse(), null);

    /// <summary>
    /// Sends "default" then "anim_0" to the background and "hide" then "anim" to the fire label.
    /// The panel multiplier text updates only when the background action is done.
    /// </summary>
    public void ShowFire()
    {
      EventUtils.SubscribeFireOnceEvent
      (
        callback => _multiplierBackgroundDelayAction.Done += callback,
        callback => _multiplierBackgroundDelayAction.Done -= callback,
        () => MultiplierOnPanel = MultiplierOnFire
      );

      _multiplierBackground.StateMachine.SendEvent(new ParamEvent<string>("default"));
      _multiplierBackground.StateMachine.SendEvent(new ParamEvent<string>("anim_0"));
      _multiplierFireAnimation.StateMachine.SendEvent(new ParamEvent<string>("hide"));
      _multiplierFireAnimation.StateMachine.SendEvent(new ParamEvent<string>("anim"));
    }

    /// <summary>
    /// The callback runs once, when the multiply animation's action is done; meanwhile the
    /// background moves to "anim_1" and the multiplier stars restart.
    /// </summary>
    public void MultiplyWin(Action callback)
    {
      EventUtils.SubscribeFireOnceEvent
      (
        cb => _myltiplyWinAnimationAction.Done += cb,
        cb => _myltiplyWinAnimationAction.Done -= cb,
        callback
      );

      _multiplierBackground.StateMachine.SendEvent(new ParamEvent<string>("anim_1"));
      _multiplierStars.StateMachine.SendEvent(new ParamEvent<string>("default"));
      _multiplierStars.StateMachine.SendEvent(new ParamEvent<string>("show"));
      _multiplyWinAnimation.StateMachine.SendEvent(new ParamEvent<string>("default"));
      _multiplyWinAnimation.StateMachine.SendEvent(new ParamEvent<string>("anim"));
    }
  }
}
