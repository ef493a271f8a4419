/*
 * Footer component that builds a Slot3Footer instead of the base footer. It overrides the
 * free-spin update and start handlers so they refresh the balance and show a placeholder count.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot4;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot3
{
    internal class Slot3FooterWithGameStateMachine : Slot4FooterComponent
    {
        public Slot3FooterWithGameStateMachine(
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams)
            : base(
                  eventAggregator,
                  controlFactory,
                  faceliftFeatureChecker,
                  gameSession,
                  featuresChecker,
                  skinableUnitKeeper,
                  slotParams)
        {
        }

        protected override SpinStopFooter CreateFooter(
            LoadContext context,
            ISlotFooter footerScene)
        {
            // The factory lambda plus the footer scene go to PostConstructionFactory. The
            // Slot3Footer built here is the object the handlers later find in _footer.
            return PostConstructionFactory.Create<Slot3Footer, ISlotFooter>(
                () => new Slot3Footer(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker),
                footerScene);
        }

        public override void Handle(UpdateCount message)
        {
            // If _footer is null or any other footer type, the message is ignored.
            if (_footer is not Slot3Footer footer)
            {
                return;
            }

            footer.SetFreeSpinMode(true);
            footer.SetBalance(_gameSession.CurrentCoins);
            // The count is always shown as a literal question mark, not a number taken from the
            // message.
            footer.SetFreeSpinsText("?");
        }

        public override void Handle(Start message)
        {
            if (_footer is not Slot3Footer footer)
            {
                return;
            }

            // Unlike UpdateCount, Start does not switch the footer into free-spin mode; it only
            // refreshes the balance and the text.
            footer.SetBalance(_gameSession.CurrentCoins);
            footer.SetFreeSpinsText("?");
        }
    }
}
