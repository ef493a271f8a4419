/*
 * Footer component that returns the footer to idle spin when a popup closes, unless the
 * IsFreeSpinsStart condition is satisfied. In that case the footer stays in its current state at
 * the start of free spins.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;
using SlotEvents = TelmeRia.Shared.Slot.Events.SlotEvents;

namespace TelmeRia.Slot.Slot.Slot275.Footer
{
  internal class Slot275FooterWithTotalWinComponent<TFooter> : FooterWithTotalWinComponent<TFooter>
    where TFooter : SpinStopFooter
  {
    private readonly IConditionProvider _conditionProvider;

    public Slot275FooterWithTotalWinComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory,
      IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker,
      ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams, IConditionProvider conditionProvider)
      : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper,
        slotParams)
    {
      _conditionProvider = conditionProvider;
    }

    public override void Handle(SlotEvents.PopupIsClosed message)
    {
      // The condition is looked up by name on every message, so a condition with that name needs
      // to be registered with the provider whenever any popup can close.
      if (_conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart").IsSatisfied())
        return;

      _footer.ToIdleSpin();
    }
  }
}
