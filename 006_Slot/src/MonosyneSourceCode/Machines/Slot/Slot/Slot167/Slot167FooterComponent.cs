/*
 * Footer for Slot167 that builds the standard spin/stop footer and keeps a typed reference to it,
 * so SlotLock and SlotUnlock messages can disable and re-enable its controls. It also reads the
 * starting free-spins count directly from the free-spins message.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot167
{
    internal class Slot167FooterComponent : FooterWithGameStateMachine<Slot167SpinStopFooter>,
        IListener<Slot167Events.SlotLock>,
        IListener<Slot167Events.SlotUnlock>
    {
        private Slot167SpinStopFooter _spinStopFooter;
        
        public Slot167FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams) : base(eventAggregator,
            controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }

        /// <summary>
        /// The base creates the footer. The cast assumes it is a Slot167SpinStopFooter, and it
        /// throws otherwise. The cached field is what the lock handlers use, so they depend on this
        /// having run first.
        /// </summary>
        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene) =>
            _spinStopFooter = (Slot167SpinStopFooter)base.CreateFooter(context, footerScene);

        /// <summary>
        /// FreeSpinsAmount is truncated to int by the cast.
        /// </summary>
        protected override int GetFreeSpinsStartCount(Base message) =>
            (int)message.FreeSpinsAmount;

        public void Handle(Slot167Events.SlotLock message)
        {
            _spinStopFooter.SetFooterEnable(false);
        }

        public void Handle(Slot167Events.SlotUnlock message)
        {
            _spinStopFooter.SetFooterEnable(true);
        }
    }
}
