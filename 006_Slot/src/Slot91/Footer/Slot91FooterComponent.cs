/*
 * Replaces the base footer with a FooterWithSkip built in CreateFooter and keeps a reference to
 * it, so the skip event handlers can switch it. Skip mode is entered after the base has handled
 * SkipEvents.Enabled and left before the base handles SkipEvents.Disabled. IsSkipMode mirrors that
 * mode for other code.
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

namespace TelmeRia.Slot.Slot.Slot91
{
    /// <summary>Slot 91's footer: its spin button turns into a skip button while the extra wild holds the slot.</summary>
    internal class Slot91FooterComponent : FooterComponent
    {
        /// <summary>
        /// Set only by CreateFooter; both skip handlers assume it has already run.
        /// </summary>
        private FooterWithSkip _footerWithSkip;

        public Slot91FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession,
            IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }

        public bool IsSkipMode { get; private set; }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            _footerWithSkip = PostConstructionFactory.Create(() => new FooterWithSkip(context.ResponseWrapper, _eventAggregator, IsAutoSpinsEnabled, _faceliftFeatureChecker), footerScene);
            return _footerWithSkip;
        }

        public override void Handle(TelmeRia.Slot.Events.SkipEvents.Enabled message)
        {
            base.Handle(message);
            IsSkipMode = true;
            _footerWithSkip.ToSkip();
            // ResetSkip in the Disabled handler undoes these two calls.
            _footerWithSkip.ToIdleSkip();
        }

        public override void Handle(TelmeRia.Slot.Events.SkipEvents.Disabled message)
        {
            IsSkipMode = false;
            // The footer leaves skip before the base sees the message, the reverse of the Enabled
            // order.
            _footerWithSkip.ResetSkip();
            base.Handle(message);
        }
    }
}
