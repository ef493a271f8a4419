/*
 * Footer component for the slot's portrait footer, of any PortraitFooter type given as TFooter. It
 * passes its services to FooterWithGameStateMachine and overrides only how the footer scene is
 * built, using the base helpers GetPathAttributes and GetFooter.
 */
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot321.Footer
{
    internal class Slot321PortraitFooterComponent<TFooter> : FooterWithGameStateMachine<TFooter>
        where TFooter : PortraitFooter
    {
        public Slot321PortraitFooterComponent(
            IEventAggregator eventAggregator, IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession, IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams
        ) : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }

        protected override ISlotFooter CreateFooterScene()
        {
            var pathAttributes = GetPathAttributes(false);
            return GetFooter(pathAttributes, true);
        }
    }
}
