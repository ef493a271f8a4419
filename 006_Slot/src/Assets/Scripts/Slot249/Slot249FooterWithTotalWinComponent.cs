/*
 * Footer component for this slot that keeps the base handling of free-spin count updates but
 * empties the footer indicator after each one.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot249
{
    internal class Slot249FooterWithTotalWinComponent : FooterWithTotalWinComponent
    {
        public Slot249FooterWithTotalWinComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams) : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }

        public override void Handle(UpdateCount message)
        {
            base.Handle(message);
            // This runs after the base handling, so the empty indicator is what remains after
            // every UpdateCount message, even if the base handling changed it.
            Footer.SlotFooter.Indicator_Empty();
        }
    }
}
