/*
 * Adapts the shared footer with its game state machine for this slot so that, whenever an End
 * message from the free spins events arrives, the footer is put into its busy spin state. The base
 * class handles the message first, and the busy spin state is applied after it, so base handling
 * cannot overwrite it.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot344.Footer
{
    public class Slot344FooterComponent : FooterWithGameStateMachine<FooterWithFsModeConfiguration>
    {
        public Slot344FooterComponent(IEventAggregator eventAggregator,
                                      IUiControlFactory controlFactory,
                                      IFaceliftFeatureChecker faceliftFeatureChecker,
                                      IGameSession gameSession,
                                      IFeaturesChecker featuresChecker,
                                      ISkinableUnitKeeper skinableUnitKeeper,
                                      IGraphicsSlotParams slotParams)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }

        public override void Handle(End message)
        {
            base.Handle(message);

            // This runs after base.Handle, so the busy spin state is the last change made to the
            // footer for this message. Moving it above the base call would let base handling
            // change the footer afterwards.
            _footer.ToBusySpin();
        }
    }
}
