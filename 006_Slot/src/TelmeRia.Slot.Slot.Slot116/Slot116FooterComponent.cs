/*
 * Keeps slot 94's footer component for machine 116 and changes only the footer it builds. That
 * footer is a Slot116Footer, which adds a total win text and the switch between the WIN and TOTAL
 * WIN titles.
 */
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Slot.Slot94;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot116
{
    /// <summary>Machine 116's footer component: slot 94's (its re-spins stop the auto spins the same way), its footer
    /// one with a total win (<see cref="Slot116Footer"/>).</summary>
    internal class Slot116FooterComponent : Slot94FooterComponent
    {
        /// <summary>
        /// Every dependency is passed straight to the slot 94 component.
        /// </summary>
        public Slot116FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // PostConstructionFactory gets a factory delegate and the footer scene. The footer
            // takes the current auto-spin setting, the event aggregator and the facelift checker.
            return PostConstructionFactory
                    .Create(() => new Slot116Footer(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker), footerScene);
        }
    }
}
