/*
 * Keeps a stored queue of purchases that the payment service reports as recovered, until a caller
 * acknowledges each one. The constructor subscribes to the service's recovery events and reloads
 * the queue from key-value storage under "PaymentRecoverInfos". A recovery appends an entry, saves
 * the whole list and raises PurchaseRecovered, and Handle removes an entry and saves again. Failed
 * recoveries are only logged. Dispose must be called to detach from the service's events.
 */
using System;
using System.Collections.Generic;
using Slots.Common.DeviceInfo;
using InAppPurchases;
using Slots.Common.Payments.Model;
using Slots.Common.Utils;

using XLog;

namespace Slots.Common.PaymentsV2.NPS
{
    public class PaymentRecoverMonitor : IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(typeof(PaymentRecoverMonitor).Name);

        private readonly IPaymentService<PaymentExtra> _paymentService;
        private readonly IKeyValueStorage _keyValueStorage;
        private readonly List<PaymentRecoverInfo> _paymentRecoverInfos;

        /// <summary>
        /// Starts with a no-op handler, so the event can be raised when nothing has subscribed,
        /// without a null check.
        /// </summary>
        public event Action<PaymentRecoverInfo> PurchaseRecovered = _ => { };

        public PaymentRecoverMonitor( IPaymentService<PaymentExtra> paymentService, IKeyValueStorage keyValueStorage )
        {
            _paymentService = paymentService;
            _keyValueStorage = keyValueStorage;

            _paymentService.PurchaseRecovered += OnPaymentServicePurchaseRecovered;
            _paymentService.PurchaseRecoverFailed += OnPaymentServicePurchaseRecoverFailed;

            // A missing stored value and a stored null both fall back to an empty array, so the
            // list always starts non-null.
            var persistedInfos = _keyValueStorage.Get( "PaymentRecoverInfos", new PaymentRecoverInfo[0] ) ?? new PaymentRecoverInfo[0];
            _paymentRecoverInfos = new List<PaymentRecoverInfo>( persistedInfos );
        }

        public IReadOnlyCollection<PaymentRecoverInfo> PaymentRecoverInfos
        {
            get { return _paymentRecoverInfos; }
        }

        public void Handle( PaymentRecoverInfo paymentRecoverInfo )
        {
            var payment = paymentRecoverInfo.Payment;
            var paymentPageType = ( PaymentPageType ) paymentRecoverInfo.Status.PaymentPageTypeId;
            Log.Trace( LogCategory.Payments, string.Format( "Payment/{0}/RECOVERED: {1}", paymentPageType, payment ) );

            // List.Remove matches with the entry type's Equals. When nothing matches, the list is
            // unchanged but is still written back to storage.
            _paymentRecoverInfos.Remove( paymentRecoverInfo );
            _keyValueStorage.Put( "PaymentRecoverInfos", _paymentRecoverInfos.ToArray() );
        }

        public void Dispose()
        {
            _paymentService.PurchaseRecovered -= OnPaymentServicePurchaseRecovered;
            _paymentService.PurchaseRecoverFailed -= OnPaymentServicePurchaseRecoverFailed;
        }

        private void OnPaymentServicePurchaseRecovered( IPayment<PaymentExtra> payment )
        {
            var paymentRecoverInfo = new PaymentRecoverInfo
            {
                Payment = payment,
                Status = payment.Extra.TransactionStatusEntity
            };

            // The full array is rewritten on every change, so storage matches the in-memory list
            // before listeners are notified.
            _paymentRecoverInfos.Add( paymentRecoverInfo );
            _keyValueStorage.Put( "PaymentRecoverInfos", _paymentRecoverInfos.ToArray() );

            PurchaseRecovered( paymentRecoverInfo );
        }

        private void OnPaymentServicePurchaseRecoverFailed( IPayment<PaymentExtra> payment )
        {
            var status = payment.Extra.TransactionStatusEntity;
            if ( status != null )
            {
                var paymentPageType = ( PaymentPageType ) status.PaymentPageTypeId;
                Log.Error( string.Format( "Payment/{0}/RECOVERY-FAILED: {1}", paymentPageType, payment ) );
            }
            else
                Log.Error( string.Format( "Payment/RECOVERY-FAILED: {0}", payment ) );
        }
    }
}
