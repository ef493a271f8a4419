/*
 * Keeps all base footer behavior and only supplies a FooterWithoutLines. It passes that footer the
 * auto-spin flag, the event aggregator and the facelift checker.
 */
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot49
{
   public class Slot49FooterComponent : FooterWithGameStateMachine
   {
      /// <summary>
      /// All dependencies go unchanged to the base footer.
      /// </summary>
      public Slot49FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory,
         IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker,
         ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams) : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
      {
      }

      protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
      {
         return PostConstructionFactory.Create(() => new FooterWithoutLines(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker), footerScene);
      }
   }
}
