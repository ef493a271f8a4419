/*
 * Extends the total-win footer for the lock-it-link feature. A flag set by the feature Start and
 * cleared by its End switches reel Stop and Decelerate handling to the footer's busy spin and busy
 * stop states instead of the base behaviour.
 */
using TelmeRia.Shared.Slot.Components.LockItLink.Events;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;
using ReelsEvents = TelmeRia.Slot.Events.ReelsEvents;

namespace TelmeRia.Slot.Slot.Slot190
{
    internal class Slot190FooterComponent :
        FooterWithTotalWinComponent,
        IListener<LockItLinkEvents.Start>,
        IListener<LockItLinkEvents.End>
    {
        private bool _isFeatureActive;

        public Slot190FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams) : base(eventAggregator,
            controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }

        public void Handle(LockItLinkEvents.Start message)
        {
            _isFeatureActive = true;
            // SkipIdle is set when the feature starts, and this class never clears it.
            SkipIdle = true;
        }

        public void Handle(LockItLinkEvents.End message) => _isFeatureActive = false;

        public override void Handle(ReelsEvents.Stop message)
        {
            // While the feature runs the base Stop handling is skipped completely, so the footer
            // stays in busy spin.
            if (_isFeatureActive)
            {
                _footer.ToBusySpin();
                return;
            }

            base.Handle(message);
        }

        public override void Handle(ReelsEvents.Decelerate message)
        {
            // The same gate applies to Decelerate, which shows busy stop and skips the base
            // handling.
            if (_isFeatureActive)
            {
                _footer.ToBusyStop();
                return;
            }

            base.Handle(message);
        }
    }
}
