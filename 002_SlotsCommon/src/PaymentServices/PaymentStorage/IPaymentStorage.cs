/*
 * Stores PaymentInfo purchase records, which can be added, removed, found by product name alone or
 * with transaction and user ids, and listed overall or per user.
 */
using System.Collections.Generic;

namespace Slots.Common.Payments
{
    public interface IPaymentStorage
    {
        void Initialize();
        PaymentInfo FindPurchase(string productName);
        PaymentInfo FindPurchase(string productName, long transactionId, long userDbId);
        void AddPurchase(PaymentInfo purchase);
        void RemovePurchase(PaymentInfo purchase);
        List<PaymentInfo> GetPayments();
        List<PaymentInfo> GetPayments(long userDbId);
    }
}
