/*
 * Builds this slot's total-win footer and changes how it reacts to game events. Stop and
 * Accelerate put the footer into busy-stop while the current response still has re-spins, and go
 * through base handling only when it has none. Free-spin recovery and start empty the indicator
 * after base handling, and free-spin end puts the footer into busy-stop.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.SlotUi.Footer;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;
using FreeSpinsEvents = TelmeRia.Core.EventArgs.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot409.Footer
{
  public class Slot409FooterWithGameStateMachineWithText<TFooter> : DefaultFooterWithGameStateMachineWithText<TFooter>
    where TFooter : SpinStopFooter
  {
    private readonly IConditionProvider _conditionProvider;
    private readonly IResponseProvider<SpinResponse> _responseProvider;

    public Slot409FooterWithGameStateMachineWithText(IEventAggregator eventAggregator,
      IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController,
      IUiControlFactory controlFactory,
      IFaceliftFeatureChecker faceliftFeatureChecker,
      IGameSession gameSession,
      IFeaturesChecker featuresChecker,
      ISkinableUnitKeeper skinableUnitKeeper,
      IGraphicsSlotParams slotParams,
      IResponseProvider<SpinResponse> responseProvider,
      IConditionProvider conditionProvider,
      string winBoxText = "Good  Luck  !", string noWinBoxText = "")
      : base(eventAggregator, footerFreeSpinsTotalWinController,
        controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams, winBoxText,
        noWinBoxText)
    {
      _responseProvider = responseProvider;
      _conditionProvider = conditionProvider;
    }

    protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
    {
      // Sets the shared slot params to the total-win footer type before the footer is built, so
      // the value is already in place when the footer's construction runs.
      MachineEnvironment.SlotParams.FooterType = FooterType.WithTotalWin;
      // Passes the condition provider and both win-box texts through to the footer, which uses
      // them for its free-spin total display.
      return PostConstructionFactory.Create(() => new Slot409FooterWithTotalWinWithoutLines(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker, _footerFreeSpinsTotalWinController, _conditionProvider,  _winBoxText, _noWinBoxText), footerScene);
    }

    public override void Handle(Stop message)
    {
      // A ReSpinCount above zero, for example 2, skips base handling entirely; zero falls through
      // to it.
      if (_responseProvider.Current.ReSpinCount > 0)
      {
        _footer.ToBusyStop();
      }
      else
      {
        base.Handle(message);
      }
    }
    
    public override void Handle(Accelerate message)
    {
      if (_responseProvider.Current.ReSpinCount > 0)
      {
        _footer.ToBusyStop();
      }
      else
      {
        base.Handle(message);
      }
    }

    public override void Handle(FreeSpinsEvents.Recovery message)
    {
      base.Handle(message);
      // Runs after base handling, so the indicator ends up empty whatever the base handling set.
      _footer.SlotFooter.Indicator_Empty();
    }

    public override void Handle(FreeSpinsEvents.Start message)
    {
      base.Handle(message);
      _footer.SlotFooter.Indicator_Empty();
    }

    public override void Handle(FreeSpinsEvents.End message)
    {
      base.Handle(message);
      _footer.ToBusyStop();
    }
  }
}
