/*
 * Tracks payments that the payment services report as recovered, and keeps them in a list saved
 * under a single storage key until a caller handles them. The constructor subscribes to the
 * recovered and recovery-failed events of the main service and of an optional second service, then
 * loads the saved list. A recovered payment is appended, saved and announced through
 * PurchaseRecovered. Handle later removes it and saves again. Recovery failures are only logged,
 * and Dispose unsubscribes from both services.
 */
using System;
using System.Collections.Generic;
using InAppPurchases;
using Slots.Common.Utils;
using XLog;

namespace Slots.Common.PaymentsV2.NPS
{
    public class LantavexPaymentRecoverMonitor : IDisposable
    {
        private const string RecoverInfoKey = "PaymentRecoverInfos";

        private static readonly Logger Log = XLog.LogManager.Default.GetLogger(nameof(LantavexPaymentRecoverMonitor));
        private readonly IPaymentService<PaymentExtra> _paymentService;
        private readonly IPaymentService<PaymentExtra> _ePaymentService;
        private readonly Slots.Common.DeviceInfo.IKeyValueStorage _keyValueStorage;
        private readonly List<PaymentRecoverInfo> _paymentRecoverInfos;

        /// <summary>
        /// Starting with an empty handler lets the event be raised without a null check.
        /// </summary>
        public event Action<PaymentRecoverInfo> PurchaseRecovered = _ => { };

        public LantavexPaymentRecoverMonitor(IPaymentService<PaymentExtra> paymentService,
            IPaymentService<PaymentExtra> ePaymentService,
            NpsFileKeyValueStorage keyValueStorage)
        {
            _paymentService = paymentService;
            _ePaymentService = ePaymentService;
            _keyValueStorage = keyValueStorage;

            _paymentService.PurchaseRecovered += OnPaymentServicePurchaseRecovered;
            _paymentService.PurchaseRecoverFailed += OnPaymentServicePurchaseRecoverFailed;

            // The second service is optional. When it is null its subscriptions are skipped, and
            // Dispose does the same.
            if (_ePaymentService != null) {
                _ePaymentService.PurchaseRecovered += OnPaymentServicePurchaseRecovered;
                _ePaymentService.PurchaseRecoverFailed += OnPaymentServicePurchaseRecoverFailed;
            }

            // A null read from storage also falls back to an empty array, so the list is always
            // created.
            var infos = _keyValueStorage.Get<PaymentRecoverInfo[]>(RecoverInfoKey, new PaymentRecoverInfo[0]) ?? new PaymentRecoverInfo[0];
            _paymentRecoverInfos = new List<PaymentRecoverInfo>(infos);
        }

        public IReadOnlyCollection<PaymentRecoverInfo> PaymentRecoverInfos => _paymentRecoverInfos;

        public void Handle(PaymentRecoverInfo paymentRecoverInfo)
        {
            var payment = paymentRecoverInfo.Payment;
            var paymentPageType = (API.Model.Payments.PaymentPageType) paymentRecoverInfo.Status.PaymentPageTypeId;
            Log.Trace(LogCategory.Payments, $"Payment/{paymentPageType}/RECOVERED: {payment}");

            // Removes the first entry equal to the argument, then rewrites the whole remaining
            // list under the same key.
            _paymentRecoverInfos.Remove(paymentRecoverInfo);
            _keyValueStorage.Put(RecoverInfoKey, _paymentRecoverInfos.ToArray());
        }

        public void Dispose()
        {
            _paymentService.PurchaseRecovered -= OnPaymentServicePurchaseRecovered;
            _paymentService.PurchaseRecoverFailed -= OnPaymentServicePurchaseRecoverFailed;

            if (_ePaymentService != null) {
                _ePaymentService.PurchaseRecovered -= OnPaymentServicePurchaseRecovered;
                _ePaymentService.PurchaseRecoverFailed -= OnPaymentServicePurchaseRecoverFailed;
            }
        }

        private void OnPaymentServicePurchaseRecovered(IPayment<PaymentExtra> payment)
        {
            var paymentRecoverInfo = new PaymentRecoverInfo
            {
                Payment = payment,
                Status = payment.Extra.TransactionStatusEntity
            };

            // The list is saved before the event is raised, so the stored copy already includes
            // the entry if a handler throws.
            _paymentRecoverInfos.Add(paymentRecoverInfo);
            _keyValueStorage.Put(RecoverInfoKey, _paymentRecoverInfos.ToArray());

            PurchaseRecovered(paymentRecoverInfo);
        }

        private void OnPaymentServicePurchaseRecoverFailed(IPayment<PaymentExtra> payment)
        {
            // The transaction status may be missing, so the page type is included in the log only
            // when the status is present.
            var nps = payment.Extra.TransactionStatusEntity;
            if (nps != null)
            {
                var paymentPageType = (API.Model.Payments.PaymentPageType) nps.PaymentPageTypeId;
                Log.Error($"Payment/{paymentPageType}/RECOVERY-FAILED: {payment}", null);
            }
            else
            {
                Log.Error($"Payment/RECOVERY-FAILED: {payment}", null);
            }
        }
    }
}
