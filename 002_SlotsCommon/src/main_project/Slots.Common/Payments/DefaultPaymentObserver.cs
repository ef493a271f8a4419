/*
 * Logs each payment progress and result notification and writes a matching event, built from the
 * payment's string form, to the event stream. Each handler catches any exception from logging,
 * ToString or the stream write and logs it, so a failure here never reaches the code raising the
 * notification.
 */
using System;
using InAppPurchases;
using Psf.Logging;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Payments
{
    public class DefaultPaymentObserver<TPurchase, TExtra> : IPaymentObserver<TPurchase, TExtra>
        where TPurchase : Purchase
        where TExtra : class, new()
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("DefaultPaymentObserver");
    
        private readonly IEventStream _eventStream;

        /// <summary>
        /// The stream is stored as given and used by both handlers; a null stream makes every Write
        /// throw, and that exception is caught and logged by the handler.
        /// </summary>
        public DefaultPaymentObserver(IEventStream eventStream)
        {
            _eventStream = eventStream;
        }

        public void OnPaymentInProcess(Payment<TPurchase, TExtra> payment)
        {
            try
            {
                Log.Info($"InProgress: {payment}");
                // Only payment.ToString() is sent, so the event carries whatever text the payment
                // type produces and nothing else.
                _eventStream.Write(EsEvents.PaymentInProgress(payment.ToString()));
            }
            catch (Exception e)
            {
                Log.Error("Observing payment progress failed", e);
            }
        }

        public void OnPaymentResult(Payment<TPurchase, TExtra> payment)
        {
            try
            {
                Log.Info($"PaymentResult: {payment}");
                _eventStream.Write(EsEvents.PaymentResult(payment.ToString()));
            }
            catch (Exception e)
            {
                Log.Error("Observing payment result failed", e);
            }
        }
    }
}
