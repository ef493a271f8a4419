/*
 * Footer that blocks spin clicks, max-lines clicks and the switch to idle spin from an End message
 * until a ReSpinEndAnimationCompleted message. The _isOnFinishAnimation flag is set and cleared
 * only by those two handlers. Clearing the flag is followed by a move to idle spin.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using Slots.Common;
using Slots.Common.Scene.Resources;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot269.Events;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Slot.Slot293.Footer
{
    internal class Slot293Footer : Slot253Footer,
        IListener<End>,
        IListener<ReSpinEndAnimationCompleted>
    {
        private bool _isOnFinishAnimation;

        public Slot293Footer(bool autoSpinEnabled, IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        protected override void DoClick()
        {
            if (!_isOnFinishAnimation) base.DoClick();
        }

        protected override void OnMaxLinesClicked()
        {
            if (!_isOnFinishAnimation) base.OnMaxLinesClicked();
        }

        public override void ToIdleSpin()
        {
            if (!_isOnFinishAnimation) base.ToIdleSpin();
        }

        public void Handle(End message)
        {
            _isOnFinishAnimation = true;
        }

        public void Handle(ReSpinEndAnimationCompleted message)
        {
            _isOnFinishAnimation = false;
            // The flag is cleared first; otherwise the override above would swallow this call as
            // well.
            ToIdleSpin();
        }
    }
}
