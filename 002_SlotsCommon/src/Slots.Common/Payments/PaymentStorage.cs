/*
 * Keeps pending purchases in an in-memory list loaded from key-value storage under one key, and
 * writes the whole list back after every add or remove. Lookups and per-user queries read only the
 * in-memory list, so GetPayments() without arguments is the one call that rereads storage.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Payments
{
    public class PaymentStorage : IPaymentStorage
    {
        public const string PaymentStorageKey = "PaymentStorage";

        private readonly IKeyValueStorage _keyValueStorage;
        /// <summary>
        /// Filled in the constructor; every lookup and per-user query reads this list.
        /// </summary>
        private List<PaymentInfo> _purchases;

        public PaymentStorage(IKeyValueStorage keyValueStorage)
        {
            _keyValueStorage = keyValueStorage;
            Initialize();
        }

        public void Initialize()
        {
            _purchases = GetPayments();
        }

        public PaymentInfo FindPurchase(string productName)
        {
            return _purchases.Find(p => p.ProductName == productName);
        }

        public PaymentInfo FindPurchase(string productName, long transactionId, long userDbId)
        {
            // A purchase is identified by product name, transaction id and user id together.
            return _purchases.Find(p => p.ProductName == productName && p.TransactionId == transactionId && p.UserDbId == userDbId);
        }

        public void AddPurchase(PaymentInfo purchase)
        {
            // No duplicate check: adding the same purchase twice stores two entries.
            _purchases.Add(purchase);
            SetPurchases(_purchases);
        }

        public void RemovePurchase(PaymentInfo purchase)
        {
            var purchaseForRemove = FindPurchase(purchase.ProductName, purchase.TransactionId, purchase.UserDbId);
            if (purchaseForRemove != null)
            {
                _purchases.Remove(purchaseForRemove);
            }
            // The list is saved even when nothing matched.
            SetPurchases(_purchases);
        }

        public List<PaymentInfo> GetPayments()
        {
            return _keyValueStorage.Get(PaymentStorageKey,
                new List<PaymentInfo>());
        }

        public List<PaymentInfo> GetPayments(long userDbId)
        {
            // Returns a new list, so callers may iterate it while entries are removed.
            return _purchases.Where(p => p.UserDbId == userDbId).ToList();
        }

        private void SetPurchases(List<PaymentInfo> purchases)
        {
            _keyValueStorage.Put(PaymentStorageKey, purchases);
        }
    }
}
