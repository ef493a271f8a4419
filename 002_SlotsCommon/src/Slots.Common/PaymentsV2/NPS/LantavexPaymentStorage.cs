/*
 * Keeps an in-memory list of payments mirrored to a key-value store, with one entry per payment
 * keyed by its PaymentId. The constructor loads every stored key. Add, Update and Remove change
 * the list and write the matching entry, and Remove writes null in place of the entry. GetAll
 * returns an array copy of the list.
 */
using System.Collections.Generic;
using InAppPurchases;
using XLog;

namespace Slots.Common.PaymentsV2.NPS
{
    public class LantavexPaymentStorage<TPurchase> : IPaymentStorage<TPurchase, PaymentExtra>
        where TPurchase : Purchase
    {
        private static readonly Logger Log =
            XLog.LogManager.Default.GetLogger("LantavexPaymentStorage");

        private readonly Slots.Common.DeviceInfo.IKeyValueStorage _keyValueStorage;

        private List<Payment<TPurchase, PaymentExtra>> _payments;

        public LantavexPaymentStorage(NpsFileKeyValueStorage keyValueStorage)
        {
            _keyValueStorage = keyValueStorage;

            Initialize();
        }

        private void Initialize()
        {
            _payments = new List<Payment<TPurchase, PaymentExtra>>();

            var keys = _keyValueStorage.GetAllKeys();
            foreach (var key in keys)
            {
                try
                {
                    // An entry that fails to read is logged and skipped, so one bad key does not
                    // stop the rest from loading.
                    var payment = _keyValueStorage.Get<Payment<TPurchase, PaymentExtra>>(key, null);
                    if (payment != null) {
                        // A payment stored without an extra gets an empty one, and an attached
                        // debugger breaks here to flag it.
                        if (payment.Extra == null) {
                            payment.Extra = new PaymentExtra();
                            if (System.Diagnostics.Debugger.IsAttached) {
                                System.Diagnostics.Debugger.Break();
                            }
                        }
                        _payments.Add(payment);
                    }
                }
                catch (System.Exception e)
                {
                    Log.Error("Key " + key + " ", e);
                }
            }
        }

        public void Add(Payment<TPurchase, PaymentExtra> payment)
        {
            _payments.Add(payment);
            _keyValueStorage.Put(payment.PaymentId, payment);
        }

        public void Update(Payment<TPurchase, PaymentExtra> payment)
        {
            // Payments without an id are ignored, because the id is the storage key.
            if (string.IsNullOrEmpty(payment.PaymentId)) return;

            // Any earlier entry with the same id is dropped, so each id appears once and the
            // updated payment moves to the end of the list.
            var old = _payments.Find(p => p.PaymentId == payment.PaymentId);
            if (old != null)
            {
                _payments.Remove(old);
            }

            _payments.Add(payment);
            _keyValueStorage.Put(payment.PaymentId, payment);
        }

        public void Remove(Payment<TPurchase, PaymentExtra> payment)
        {
            var old = _payments.Find(p => p.PaymentId == payment.PaymentId);
            if (old != null)
            {
                _payments.Remove(old);
                _keyValueStorage.Put<Payment<TPurchase, PaymentExtra>>(old.PaymentId, null);
            }
        }

        public Payment<TPurchase, PaymentExtra>[] GetAll() => _payments.ToArray();
    }
}
