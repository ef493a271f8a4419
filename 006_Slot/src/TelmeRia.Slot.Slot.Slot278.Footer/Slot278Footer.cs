/*
 * Footer that freezes the win display during respins. A flag is set and cleared by the respin
 * start and end events, and while it is set the normal win updates are dropped. The total win is
 * written as comma-separated text and the label is rescaled to fit.
 */
using TelmeRia.Shared;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Footer;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot278.Footer
{
    internal class Slot278Footer : FooterWithTotalWinWithoutLines, IListener<RespinEvents.Start>,
        IListener<RespinEvents.End>
    {
        /// <summary>
        /// Set only by RespinEvents.Start and cleared only by RespinEvents.End, so its value
        /// depends on these events arriving in order.
        /// </summary>
        private bool _isOnReSpins;

        public Slot278Footer(bool autoSpinEnabled, IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        public override void SetTotalWin(long win)
        {
            // Returns without error while the footer node is not available, so the total win is
            // simply not shown.
            if (SlotFooter == null) return;
            SlotFooter.WinText.TextRenderer.Text = win.ToCommaSeparatedString();
            SlotFooter.WinText.FixTextScale();
        }

        public override void SetWin(long win, long freeSpinsAmount = 0)
        {
            // During respins the call is dropped, not queued, so the footer keeps its earlier
            // value until a later call after End.
            if (!_isOnReSpins) base.SetWin(win, freeSpinsAmount);
        }

        public override void ResetWin()
        {
            // During respins the reset is skipped as well, which keeps the respin total on screen.
            if (!_isOnReSpins) base.ResetWin();
        }

        public void Handle(RespinEvents.Start message)
        {
            _isOnReSpins = true;
        }

        public void Handle(RespinEvents.End message)
        {
            _isOnReSpins = false;
        }
    }
}
