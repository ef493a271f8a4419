/*
 * Footer that honours a shared lock from FooterLockerBridge. Lock changes switch the footer
 * between busy-stop and idle-spin states. While locked, Stop messages and regular win updates are
 * ignored. SetTotalWin writes the footer directly and is not blocked by the lock.
 */
using System;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot263.Footer
{
    internal class Slot263FooterComponent: FooterWithTotalWinComponent<Slot253Footer>, ITotalWinController
    {
        private readonly FooterLockerBridge _locker;

        public Slot263FooterComponent(FooterLockerBridge locker, IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
            _locker = locker;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // The lock handler is attached only after base subscription; Unsubscribe removes it
            // first, in reverse order.
            _locker.StateChanged += OnLockChanged;
        }

        public override void Unsubscribe()
        {
            _locker.StateChanged -= OnLockChanged;
            base.Unsubscribe();
        }

        /// <summary>
        /// Called synchronously from SetLocked, so the footer changes state at the moment the lock
        /// changes.
        /// </summary>
        private void OnLockChanged(bool locked)
        {
            if (locked)
            {
                _footer.ToBusyStop();
            }
            else
            {
                _footer.ToIdleSpin();
            }
        }

        public override void Handle(Stop message)
        {
            // While locked, the base Stop handling is skipped entirely.
            if (!_locker.IsLocked)
            {
                base.Handle(message);
            }
        }

        protected override void SetWin(long count, long winAmount)
        {
            if (!_locker.IsLocked)
            {
                _footer.SetWin(count, winAmount);
            }
        }

        /// <summary>
        /// Passes the same value as count and win amount, and does not check the lock.
        /// </summary>
        public void SetTotalWin(long value)
        {
            Footer.SetWin(value, value);
        }
    }
}
