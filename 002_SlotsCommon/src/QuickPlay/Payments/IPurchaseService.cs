/*
 * A store purchase contract that checks, makes and consumes purchases of a PaymentInfo, returns
 * verification key-value pairs for it, and refreshes a cache.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.Payments
{
    public interface IPurchaseService
    {
        bool Initialize();
        bool IsInitialized();
        Task<bool> IsPurchased(PaymentInfo paymentInfo);
        Task Purchase(PaymentInfo paymentInfo);
        KeyValuePair<string, string>[] GetVerificationData(PaymentInfo paymentInfo);
        Task<bool> Consume(PaymentInfo paymentInfo);
        Task UpdateCache();
    }
}
