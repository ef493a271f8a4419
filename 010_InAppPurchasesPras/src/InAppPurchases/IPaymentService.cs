/*
 * Contracts of the purchase pipeline. PaymentService implements IPaymentService<TExtra> and drives
 * a store (IPurchaseService), a server-side verifier, a payment storage, a payment factory and an
 * optional observer. A buy goes from the store into the storage, then to the verifier, then back
 * to the store to be fulfilled; payments left in the storage are retried through RunRecovery.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace InAppPurchases
{
    public interface IPaymentService
    {
        Task<bool> Initialize();
        Task RunRecovery(CancellationToken token);
        Task RunRecovery(string productName, CancellationToken token);
    }

    /// <summary>
    /// Buy raises Purchased only when the server verified the payment; the recovery events come
    /// from RunRecovery and from purchases the store restores.
    /// </summary>
    public interface IPaymentService<TExtra> : IPaymentService
    {
        event Action<IPayment<TExtra>> Purchased;
        event Action<IPayment<TExtra>> PurchaseRecovered;
        event Action<IPayment<TExtra>> PurchaseRecoverFailed;

        Task<IPayment<TExtra>> Buy(string productName, TExtra extra);
    }

    /// <summary>The store: buys a product and hands out what it holds unfulfilled.</summary>
    public interface IPurchaseService<TPurchase> : IDisposable where TPurchase : Purchase
    {
        event Action<TPurchase> PurchaseRestored;
        event Action<string> PurchaseRequested;

        PurchaseType PurchaseType { get; }
        bool CanMakePayments { get; }
        Task<bool> Initialize();
        Task<TPurchase> Purchase(string productName);
        Task<bool> IsUnfulfilled(string productName);
        /// <summary>
        /// Returns false when the store did not consume the purchase; PaymentService then keeps the
        /// payment stored and marks it FulfillFailed.
        /// </summary>
        Task<bool> Fulfill(TPurchase purchase);
        Task<List<TPurchase>> GetPurchases(SkuType skuType = SkuType.Unknown);
        Task<bool> IsAvailable(string productName);
        Task<TPurchase> ProcessPendingPurchase(string productName);
        IEnumerable<string> GetPendingPurchases();
    }

    public interface IPaymentVerifier<TPurchase, TExtra> where TPurchase : Purchase
    {
        /// <summary>
        /// Sets payment.VerifyStatus. PaymentService treats a thrown exception as NeedRetry, so the
        /// payment stays stored.
        /// </summary>
        Task Verify(Payment<TPurchase, TExtra> payment);
    }

    public interface IPaymentStorage<TPurchase, TExtra> where TPurchase : Purchase
    {
        void Add(Payment<TPurchase, TExtra> payment);
        void Update(Payment<TPurchase, TExtra> payment);
        void Remove(Payment<TPurchase, TExtra> payment);
        Payment<TPurchase, TExtra>[] GetAll();
    }

    public interface IPaymentFactory<TPurchase, TExtra> where TPurchase : Purchase
    {
        Payment<TPurchase, TExtra> Create(string productName, TExtra extra);
        Payment<TPurchase, TExtra> Create(string productName, TPurchase purchase);
    }

    public interface IPaymentObserver<TPurchase, TExtra> where TPurchase : Purchase where TExtra : class, new()
    {
        void OnPaymentInProcess(Payment<TPurchase, TExtra> payment);
        void OnPaymentResult(Payment<TPurchase, TExtra> payment);
    }
}
