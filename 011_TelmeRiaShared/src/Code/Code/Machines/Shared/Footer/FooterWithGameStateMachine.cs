/*
 * Footer component that ties the footer to a game state machine. On Decelerate it uses the current
 * and previous stop responses to decide whether the footer should skip its idle state, and a
 * finished bonus clears that again. A stop press is passed on to the state machine, and slot
 * closing holds the footer in busy-spin mode. The generic subclass builds the footer control by
 * reflection from its type argument.
 */
namespace TelmeRia.Slot.Footer
{
  using System;
  using TelmeRia.Core.BaseGame;
  using TelmeRia.Core.EventArgs.FreeSpins;
  using TelmeRia.Slot.Events;
  using TelmeRia.Slot.Events.FooterEvents;
  using TelmeRia.Slot.Events.ReelsEvents;
  using TelmeRia.Slot.Factory;
  using TelmeRia.Slot.SlotCommon;
  using Slots.Common;
  using Slots.Common.FeatureChecker;
  using Slots.Common.Scene.Resources;
  using Slots.Common.Screen;
  using Slots.Common.SlotUi.Footer;
  using Slots.Common.SpinSkin;
  using TelmeRia.Shared.Slot.Events;

  public class FooterWithGameStateMachine : FooterComponent, IListener<SlotEvents.SlotClosed>, IListener<SlotEvents.BonusFinished>
  {
    /// <summary>
    /// Set in Load from the load context and cleared in Unload, so it holds a value only between
    /// those two calls.
    /// </summary>
    protected BaseReelsGame _reelsGame;

    public FooterWithGameStateMachine
    (
      IEventAggregator eventAggregator,
      IUiControlFactory controlFactory,
      IFaceliftFeatureChecker faceliftFeatureChecker,
      IGameSession gameSession,
      IFeaturesChecker featuresChecker,
      ISkinableUnitKeeper skinableUnitKeeper,
      IGraphicsSlotParams slotParams
    )
      : base
      (
        eventAggregator,
        controlFactory,
        faceliftFeatureChecker,
        gameSession,
        featuresChecker,
        skinableUnitKeeper,
        slotParams
      )
    {
    }

    public override void Load(LoadContext context)
    {
      base.Load(context);
      this._reelsGame = context.ReelsGame;
    }

    /// <summary>
    /// Sets SkipIdle in two cases. The first is when the free-spin count crosses between zero and
    /// non-zero from the previous stop response to the current one, for example 0 before and 10
    /// now, or 3 before and 0 now. The second is when the current response is a bonus or a scatter.
    /// This handler never clears SkipIdle; the BonusFinished handler does.
    /// </summary>
    public override void Handle(Decelerate message)
    {
        base.Handle(message);
      var currentResponse = GameStateMachine?.Stop?.CurrentResponse;
      var previousResponse = GameStateMachine?.Stop?.PreviousResponse;

      if (currentResponse != null && previousResponse != null)
      {
        if (currentResponse.FreeSpins.Count == 0 && previousResponse.FreeSpins.Count > 0
          || currentResponse.FreeSpins.Count > 0 && previousResponse.FreeSpins.Count == 0)
        {
          SkipIdle = true;
          // The early return skips the bonus/scatter check, which could only set the same flag
          // again.
          return;
        }
      }

      // Also reached when there is no previous response, so only the current response is checked.
      if (currentResponse != null)
      {
        if (currentResponse.IsBonus || currentResponse.IsScatter)
        {
          SkipIdle = true;
        }
      }
    }

    public void Handle(SlotEvents.BonusFinished message)
    {
      SkipIdle = false;
    }

    public override void Unload(LoadContext context)
    {
      base.Unload(context);
      this._reelsGame = null;
    }

    public override void Handle(StopPressed message)
    {
      base.Handle(message);
      // Base handling runs first, then the state machine is asked to stop; without a state machine
      // the call is skipped.
      this.GameStateMachine?.DoStop();
    }
    public void Handle(SlotEvents.SlotClosed message)
    {
      _footer.ToBusySpin();
      // Busy-spin mode plus SkipIdle keeps the footer from returning to idle after the slot
      // closes.
      SkipIdle = true;
    }
  }

  public class FooterWithGameStateMachine<TFooter> : FooterWithGameStateMachine where TFooter : SpinStopFooter
  {
    public FooterWithGameStateMachine
    (
      IEventAggregator eventAggregator,
      IUiControlFactory controlFactory,
      IFaceliftFeatureChecker faceliftFeatureChecker,
      IGameSession gameSession,
      IFeaturesChecker featuresChecker,
      ISkinableUnitKeeper skinableUnitKeeper,
      IGraphicsSlotParams slotParams
    )
      : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
    {
    }

    /// <summary>
    /// TFooter needs a public constructor taking (bool, IEventAggregator, IFaceliftFeatureChecker)
    /// in that order, or Activator.CreateInstance throws when the footer is created. The shared
    /// slot params are switched to big buttons before the footer is built.
    /// </summary>
    protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
    {
      MachineEnvironment.SlotParams.FooterType = FooterType.BigButtons;
      return PostConstructionFactory.Create
      (
        () => (TFooter)Activator.CreateInstance(typeof(TFooter), IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker),
        footerScene
      );
    }
  }
}
