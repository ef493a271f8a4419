/*
 * Base for total-win components that track a running respin win through Start, Update and End
 * messages from the event aggregator. Subscribe adds this component as a listener after the base
 * subscribes, and Unsubscribe removes it before the base unsubscribes. Start seeds the total and
 * switches the footer into respin mode. Each Update adds its amount and animates the digits to the
 * rounded total. End clears the total and leaves respin mode.
 */
using System;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Events.RespinEvents;
using Slots.Common;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot242.Footer
{
    internal abstract class Slot242TotalWinAnimationComponentBase
        : TotalWinAnimationComponent
        , IListener<Start>
        , IListener<End>
        , IListener<Update>
    {
        protected readonly IResponseProvider<SpinResponse> _responseProvider;
        protected readonly IBetManagerProvider _betManagerProvider;
        protected readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Kept as a double so fractional Update amounts add up exactly before rounding for
        /// display.
        /// </summary>
        protected double _respinTotalWin;

        protected long TotalBet => _betManagerProvider.BetManager.TotalFeatureValue;

        protected Slot242TotalWinAnimationComponentBase(
            IResponseProvider<SpinResponse> responseProvider,
            IBetManagerProvider betManagerProvider,
            IEventAggregator eventAggregator,
            FooterComponent footerComponent,
            Slots.Common.Scene.Resources.IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(footerComponent, faceliftFeatureChecker)
        {
            _responseProvider = responseProvider;
            _betManagerProvider = betManagerProvider;
            _eventAggregator = eventAggregator;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public void Handle(Start message)
        {
            OnStartRespins(message.WinAmount);
        }

        public void Handle(End message)
        {
            OnEndRespins(message.WinAmount);
        }

        public void Handle(Update message)
        {
            _respinTotalWin += message.WinAmount;
            // Example: 1200.4 + 300.3 = 1500.7, which animates to 1501. Math.Round's default
            // rounds a .5 to the even neighbour, so 1500.5 shows as 1500.
            StartDigitAnimation((long)Math.Round(_respinTotalWin));
        }
        
        private void OnStartRespins(double winAmount)
        {
            // With no Footer, Start changes nothing, not even respin mode. End, by contrast,
            // always turns respin mode off on MachineEnvironment.Footer.
            if (Footer != null)
            {
                _respinTotalWin = winAmount;
                Footer.TotalWinText.TextRenderer.Text = winAmount.ToCommaSeparatedString();
                Footer.SetActiveFreeSpinsTexts(true);
                MachineEnvironment.Footer.SetReSpinMode(true);
            }
        }

        private void OnEndRespins(double winAmount)
        {
            // The End message's winAmount is not used; the total is simply cleared.
            _respinTotalWin = 0;
            Footer?.SetActiveFreeSpinsTexts(false);
            MachineEnvironment.Footer.SetReSpinMode(false);
        }
    }
}
