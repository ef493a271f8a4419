/*
 * Free-spins footer with a win multiplier. FooterWithMultiplierComponent loads the multiplier
 * sounds and the free-spins panel into the scene and builds a FooterWithMultiplier over them. Its
 * PostConstruction hides the panel, moves the win indicator into it and subscribes to the view's
 * AnimationDone. SetAdditionalFreeSpinsMode swaps between the regular footer and the panel. While
 * that mode is on, each SetWin shows the win divided by the current multiplier and animates it up
 * to the full amount; when the view reports the animation done, the base footer's win is set to
 * the free-spins total.
 */
namespace TelmeRia.Slot.Footer
{
  using System;
  using TelmeRia.Core;
  using TelmeRia.Core.BaseGame;
  using TelmeRia.Core.EventArgs.FreeSpins;
  using TelmeRia.Core.Sounds;
  using TelmeRia.Shared;
  using TelmeRia.Slot.Events;
  using TelmeRia.Slot.Events.FooterEvents;
  using TelmeRia.Slot.Factory;
  using TelmeRia.Slot.SlotCommon;
  using Monosyne;
  using Monosyne.Ext;
  using Monosyne.Ext.Utils;
  using Monosyne.Scene.V3;
  using Slots.Common;
  using Slots.Common.FeatureChecker;
  using Slots.Common.Scene.Resources;
  using Slots.Common.Screen;
  using Slots.Common.SlotUi.Footer;
  using Slots.Common.SpinSkin;

  public class FooterWithMultiplier : SpinStopFooter
  {
    protected ISlotFooter _regularFooter;
    protected ContainerNode _freeSpinsFooter;
    protected FooterWithMultiplierView _view;
    protected readonly MultiplierSoundComponent _soundComponent;

    /// <summary>
    /// True only between SetAdditionalFreeSpinsMode(true) and SetAdditionalFreeSpinsMode(false);
    /// StartWinAnimstion does nothing outside that span.
    /// </summary>
    protected bool _isAdditionalfreespinMode;
    /// <summary>
    /// Last win passed to SetWin in free-spins mode; a zero value tells OnAnimationDone to clear
    /// the view's win text.
    /// </summary>
    private long _currentWin;
    /// <summary>
    /// Free-spins total passed as freeSpinsAmount; OnAnimationDone and the end of free-spins mode
    /// both hand it to the base footer.
    /// </summary>
    protected long _totalWin;

    private AbstractNode _indicatorObj;
    protected Vector2D _indicatorPosition;
    /// <summary>
    /// Set by MoveIndicator when the panel has a holder node. In that case the indicator lives in
    /// the holder, and mode switches only change its position.
    /// </summary>
    protected bool _isHasPlaceholderForIndicator;

    public FooterWithMultiplier
    (
      bool autoSpinEnabled,
      ContainerNode freeSpinsFooter,
      MultiplierSoundComponent soundComponent,
      FooterWithMultiplierView view,
      IEventAggregator eventAggregator,
      IFaceliftFeatureChecker faceliftFeatureChecker
    )
      : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
    {
      _soundComponent = soundComponent;
      _view = view;
      _freeSpinsFooter = freeSpinsFooter;
    }

    public override void PostConstruction(ISlotFooter scene)
    {
      base.PostConstruction(scene);

      // Keeps the regular footer scene so visibility can be flipped between it and the free-spins
      // panel.
      _regularFooter = SlotFooter;

      Utils.SetVisibility(_freeSpinsFooter, false);

      // The indicator is moved from the regular footer into the free-spins panel only once, here;
      // later mode switches only reposition it.
      MoveIndicator(_regularFooter.RootComponent, _freeSpinsFooter);

      Utils.CenterScene(_freeSpinsFooter, _freeSpinsFooter.Game);

      _view.AnimationDone += OnAnimationDone;
    }

    /// <summary>
    /// Runs when the view finishes counting up a win, and is also called directly for a zero win.
    /// It writes the free-spins total to the view and to the base footer.
    /// </summary>
    private void OnAnimationDone()
    {
      if (_currentWin == 0)
      {
        _view.Win = 0;
      }

      _view.TotalWin = _totalWin;

      base.SetWin(_totalWin);
    }

    public override void ToIdleSpin()
    {
      base.ToIdleSpin();
      _spinButton.ToEnabledSpin();
    }

    public override void ToBusySpin()
    {
      base.ToBusySpin();
      _spinButton.ToDisabledSpin();
    }

    public override void ToIdleStop()
    {
      base.ToIdleStop();
      _spinButton.ToEnabledStop();
    }

    public override void ToBusyStop()
    {
      base.ToBusyStop();
      _spinButton.ToDisabledStop();
    }

    public override void SetAdditionalFreeSpinsMode(bool enable)
    {
      if (enable)
      {
        _isAdditionalfreespinMode = true;

        if (_isHasPlaceholderForIndicator)
        {
          // Inside the holder, the indicator sits at the holder's origin.
          _indicatorObj.TransformModel.Position = Vector2D.Zero;
        }

        ShowFreeSpinsFooter();
      }
      else
      {
        _isAdditionalfreespinMode = false;

        // Leaving free spins restarts the multiplier sound sequence from its first sound.
        _soundComponent.ResetToFirstSound();

        if (_isHasPlaceholderForIndicator)
        {
          // Restores the position the indicator had in the regular footer; it stays parented to
          // the holder.
          _indicatorObj.TransformModel.Position = _indicatorPosition;
        }

        HideFreeSpinsFooter();
        // The base footer receives the free-spins total before the local win and the view total
        // are reset for the next round.
        base.SetWin(_totalWin);
        _currentWin = 0;
        _view.TotalWin = 0;
      }
    }

    protected void ShowFreeSpinsFooter()
    {
      Utils.SetVisibility(_regularFooter.RootComponent, false);
      Utils.SetVisibility(_freeSpinsFooter, true);
    }

    protected virtual void HideFreeSpinsFooter()
    {
      Utils.SetVisibility(_regularFooter.RootComponent, true);
      Utils.SetVisibility(_freeSpinsFooter, false);
    }

    public override void SetFreeSpinsCounter(int counter, long totalFreeSpins, int increasingFreeSpinMultiplier = 1)
    {
      base.SetFreeSpinsCounter(counter, totalFreeSpins, increasingFreeSpinMultiplier);
      // The multiplier from every counter update is shown and its sound replayed, even when the
      // value has not changed.
      SetMultiplierCount(increasingFreeSpinMultiplier);
    }

    public override void SetBalance(long balance)
    {
      base.SetBalance(balance);
      _view.Balance = balance;
    }

    public override void SetTotalWin(long totalWin)
    {
      // Only the view changes here; the base footer's total is not touched.
      _view.TotalWin = totalWin;
    }

    /// <summary>
    /// ShowFire copies this value onto the panel texts once the background animation's action is
    /// done.
    /// </summary>
    protected virtual void SetMultiplierCount(long count)
    {
      _view.MultiplierOnFire = count;
      _view.ShowFire();
      _soundComponent.StopCurrentSound();
      _soundComponent.PlayCurrentSound();
    }

    public override void SetInitMultiplierCount(int count)
    {
      _view.MultiplierOnPanel = count;
    }

    public override void SetWin(long win, long freeSpinsAmount = 0)
    {
      base.SetWin(win, freeSpinsAmount);
      StartWinAnimstion(win, freeSpinsAmount);
    }

    /// <summary>
    /// Example in free-spins mode with MultiplierOnFire 3 and win 300: the view first shows 100,
    /// the multiply animation plays, then SetWinWithAnimation(300) shows 300 and counts balance and
    /// total up by 300. With multiplier 1 the multiply animation is skipped.
    /// </summary>
    protected virtual void StartWinAnimstion(long win, long freeSpinsAmount)
    {
      if (_isAdditionalfreespinMode)
      {
        _currentWin = win;
        _totalWin = freeSpinsAmount;

        if (win == 0)
        {
          OnAnimationDone();
        }
        else
        {
          PlayWinSound();

          var fullWin = win;
          // Integer division, so a win that does not divide evenly is shown rounded down before
          // the multiply animation, e.g. 100 with multiplier 3 shows 33.
          win = fullWin / _view.MultiplierOnFire;

          _view.Win = win;
          Action winAnimation = () =>
          {
            _view.SetWinWithAnimation(fullWin);
          };

          if (_view.MultiplierOnFire > 1)
          {
            _view.MultiplyWin(winAnimation);
          }
          else
          {
            winAnimation();
          }
        }
      }
    }

    /// <summary>
    /// Each win advances to the next multiplier sound, and leaving free spins resets the sequence.
    /// </summary>
    protected virtual void PlayWinSound()
    {
      _soundComponent.StopCurrentSound();
      _soundComponent.GoToNextSound();
    }

    /// <summary>
    /// Finds the "indicator" node in source and does nothing if there is none. If dest has a holder
    /// (the iPad-named one on 4:3 screens), the indicator is reparented into it and its old
    /// position is saved. Otherwise it is placed at dest's right edge: with dest at X 0, width 1000
    /// and icon width 80, X = 0 + 500 - 40 = 460 and Y is kept. On 4:3 screens its height is also
    /// subtracted from Y.
    /// </summary>
    private void MoveIndicator(ContainerNode source, ContainerNode dest)
    {
      this._indicatorObj = source.FindById<AbstractNode>("indicator");
      if (_indicatorObj != null)
      {
        var indicatorHolder = dest.FindById<ContainerNode>(Utils.Is4X3 ? "indicator_holder_iPad" : "indicator_holder");
        if (indicatorHolder != null)
        {
          _isHasPlaceholderForIndicator = true;
          _indicatorPosition = _indicatorObj.TransformModel.Position;

          (_indicatorObj.Parent as ContainerNode)?.RemoveChild(_indicatorObj);
          indicatorHolder.AddChild(_indicatorObj);
        }
        else
        {
          _isHasPlaceholderForIndicator = false;
          var screenWidth = dest.BoundingRect.Width * 0.5f;
          var iconWidth = _indicatorObj.BoundingRect.Width * 0.5f;
          _indicatorObj.TransformModel.Position = new Vector2D(dest.TransformModel.Position.X + screenWidth - iconWidth, _indicatorObj.TransformModel.Position.Y);
          _indicatorObj.DrawOrder = 0;

          if (Utils.Is4X3)
          {
            _indicatorObj.TransformModel.Position -= new Vector2D(0, _indicatorObj.BoundingRect.Height);
          }

          (_indicatorObj.Parent as ContainerNode)?.RemoveChild(_indicatorObj);
          dest.AddChild(_indicatorObj);
        }
      }
    }

    public override void Dispose()
    {
      base.Dispose();
      // Removes the view subscription added in PostConstruction.
      _view.AnimationDone -= OnAnimationDone;
    }
  }

  public class FooterWithMultiplierComponent : FooterWithGameStateMachine
  {
    public FooterWithMultiplierComponent
    (
      IEventAggregator eventAggregator,
      IUiControlFactory controlFactory,
      IFaceliftFeatureChecker faceliftFeatureChecker,
      IGameSession gameSession,
      IFeaturesChecker featuresChecker,
      ISkinableUnitKeeper skinableUnitKeeper,
      IGraphicsSlotParams slotParams
    ) : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
    {
    }

    protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
    {
      // The sounds object is added to the scene, and its players multiplier_0 to multiplier_3 are
      // passed to the sound component in that order.
      var sounds = context
        .ResourceFactory
        .Load<AbstractNode>("slot/sounds.object");

      context.Scene.AddChild(sounds);

      var list = new System.Collections.Generic.List<SoundPlayerNode>();

      for (int i = 0; i < 4; i++)
      {
        list.Add(sounds.FindById<AbstractNode>($"multiplier_{i}").ExtractSound());
      }

      var multiplierSounds = new MultiplierSoundComponent(list);

      var freespinsPanel = context
        .ResourceFactory
        .Load<ContainerNode>("slot/freespinsPanel.object");

      // The same panel is the footer's free-spins root and the view's node source, so the view
      // finds its texts and animations inside it.
      freespinsPanel.DrawOrder = 2;

      context.Scene.AddChild(freespinsPanel);

      return PostConstructionFactory.Create
      (
        () => new FooterWithMultiplier
        (
          IsAutoSpinsEnabled,
          freespinsPanel,
          multiplierSounds,
          new FooterWithMultiplierView(freespinsPanel),
          context.EventAggregator,
          _faceliftFeatureChecker
        ),
        footerScene
      );
    }

    /// <summary>
    /// Does not call the base handler. Every update switches the footer into free-spins mode and
    /// passes on the counts and multiplier, which reach SetMultiplierCount in FooterWithMultiplier.
    /// </summary>
    public override void Handle(UpdateCount message)
    {
      _footer.SetFreeSpinMode(true);
      _footer.SetFreeSpinsCounter(message.CurrentFreeSpins, message.TotalFreeSpins, message.IncreasingFreeSpinMultiplier);
    }
  }
}
