/*
 * Runs a buy end to end and retries what did not finish. Buy creates a payment through the
 * factory, asks the store for the purchase, stores it once purchased, then verifies and fulfills
 * it. RunRecovery and the store's PurchaseRestored event feed store purchases and stored payments
 * through the same VerifyAndFulfill step. The storage is the shared state: a payment stays in it
 * until it is fulfilled or found unrecoverable, so a later recovery can finish it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace InAppPurchases
{
    /// <summary>
    /// Buys a product from the store, has the server verify the purchase and fulfills (consumes) it once verified.
    /// Purchases the server has not verified yet stay in the storage and are tried again by RunRecovery.
    /// </summary>
    public class PaymentService<TPurchase, TExtra> : IPaymentService<TExtra>, IDisposable
        where TPurchase : Purchase
        where TExtra : class, new()
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PaymentService");

        private readonly IPurchaseService<TPurchase> _purchaseService;
        private readonly IPaymentVerifier<TPurchase, TExtra> _verifier;
        private readonly IPaymentStorage<TPurchase, TExtra> _storage;
        private readonly IPaymentFactory<TPurchase, TExtra> _factory;
        private readonly IPaymentObserver<TPurchase, TExtra> _observer;
        /// <summary>
        /// One slot, so a second RunRecovery waits until the first has released it.
        /// </summary>
        private readonly SemaphoreSlim _recoveryLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Starting with an empty handler lets the events be raised without a null check when
        /// nobody subscribed.
        /// </summary>
        public event Action<IPayment<TExtra>> Purchased = _ => { };
        public event Action<IPayment<TExtra>> PurchaseRecovered = _ => { };
        public event Action<IPayment<TExtra>> PurchaseRecoverFailed = _ => { };

        public PaymentService(IPurchaseService<TPurchase> purchaseService,
            IPaymentVerifier<TPurchase, TExtra> verifier,
            IPaymentStorage<TPurchase, TExtra> storage,
            IPaymentFactory<TPurchase, TExtra> factory,
            IPaymentObserver<TPurchase, TExtra> observer = null)
        {
            _purchaseService = purchaseService;
            _verifier = verifier;
            _storage = storage;
            _factory = factory;
            _observer = observer;
            // Purchases the store restores are taken over as soon as the store reports them;
            // Dispose detaches this handler.
            _purchaseService.PurchaseRestored += OnPurchaseRestored;
        }

        public Task<bool> Initialize() => _purchaseService.Initialize();

        public async Task<IPayment<TExtra>> Buy(string productName, TExtra extra)
        {
            var payment = _factory.Create(productName, extra);
            _observer?.OnPaymentInProcess(payment);
            try
            {
                payment.Purchase = await _purchaseService.Purchase(productName);
            }
            catch (Exception ex)
            {
                Log.Error($"Purchase of '{productName}' failed.", ex);
                // A cancellation from the store shows as Canceled and any other exception as
                // PurchaseFailed; the payment is returned instead of the exception.
                payment.Error = ex is OperationCanceledException ? PaymentError.Canceled : PaymentError.PurchaseFailed;
                payment.ErrorDescription = ex.Message;
            }

            if (payment.Purchase == null)
            {
                // The store has not handed out a purchase: nothing was bought here.
                if (payment.Error == PaymentError.None)
                    payment.Error = PaymentError.BuyIsNotInProcess;
            }
            else if (payment.Purchase.Status == PurchaseStatus.Purchased)
            {
                // Stored before verifying, so the purchase is kept for recovery if verification
                // does not finish.
                _storage.Add(payment);
                await VerifyAndFulfill(payment);
                // VerifyStatus stays Verified even when fulfilling failed, so Purchased is still
                // raised; the payment then carries FulfillFailed and stays stored.
                if (payment.VerifyStatus == VerifyStatus.Verified)
                    Purchased(payment);
            }
            else if (payment.Purchase.Status == PurchaseStatus.Canceled)
            {
                payment.Error = PaymentError.Canceled;
            }
            else
            {
                payment.Error = PaymentError.PurchaseFailed;
                // Keeps a description that is already set; otherwise it takes the store's.
                payment.ErrorDescription = payment.ErrorDescription ?? payment.Purchase.ErrorDescription;
            }

            _observer?.OnPaymentResult(payment);
            return payment;
        }

        public Task RunRecovery(CancellationToken token) => RunRecovery(null, token);

        /// <summary>Verifies again the stored payments and takes over the store's unfulfilled purchases (of one product, or all).</summary>
        public async Task RunRecovery(string productName, CancellationToken token)
        {
            // The wait comes before the try, so a wait cancelled by the token throws without
            // releasing a slot it never took.
            await _recoveryLock.WaitAsync(token);
            try
            {
                // First pass: store purchases not yet in storage become stored recovery payments,
                // limited to productName when one is given.
                foreach (var purchase in await _purchaseService.GetPurchases())
                {
                    token.ThrowIfCancellationRequested();
                    if (productName == null || purchase.ProductName == productName)
                        TakeOver(purchase);
                }

                // The second pass reads storage again, so payments just taken over are verified
                // here along with the earlier ones; payments without a purchase are skipped.
                foreach (var payment in _storage.GetAll())
                {
                    token.ThrowIfCancellationRequested();
                    if (payment.Purchase != null && (productName == null || payment.ProductName == productName))
                        await Recover(payment);
                }
            }
            finally
            {
                _recoveryLock.Release();
            }
        }

        /// <summary>
        /// This is an async void event handler, so exceptions are caught and logged here rather
        /// than left to escape the handler.
        /// </summary>
        private async void OnPurchaseRestored(TPurchase purchase)
        {
            try
            {
                var payment = TakeOver(purchase);
                if (payment != null)
                    await Recover(payment);
            }
            catch (Exception ex)
            {
                Log.Error($"Recovery of restored purchase '{purchase?.ProductName}' failed.", ex);
            }
        }

        // A store purchase that no stored payment holds becomes a payment to recover.
        private Payment<TPurchase, TExtra> TakeOver(TPurchase purchase)
        {
            // Invalid purchases are not taken over; the caller gets null.
            if (purchase == null || !purchase.IsValid)
                return null;
            var keys = purchase.GetUniqueKeys();
            // Matches on the unique keys in order: keys [a, b] match a stored [a, b] but not [b,
            // a]. A match returns the stored payment, so the same store purchase is not added
            // again.
            var known = _storage.GetAll().FirstOrDefault(p => p.Purchase != null && p.Purchase.GetUniqueKeys().SequenceEqual(keys));
            if (known != null)
                return known;
            var payment = _factory.Create(purchase.ProductName, purchase);
            payment.IsRecovery = true;
            _storage.Add(payment);
            return payment;
        }

        private async Task Recover(Payment<TPurchase, TExtra> payment)
        {
            // Marked as recovery even when Buy first stored the payment.
            payment.IsRecovery = true;
            await VerifyAndFulfill(payment);
            // None and NeedRetry raise neither event; the payment stays stored for the next run.
            if (payment.VerifyStatus == VerifyStatus.Verified)
                PurchaseRecovered(payment);
            else if (payment.VerifyStatus == VerifyStatus.Unrecoverable)
                PurchaseRecoverFailed(payment);
        }

        private async Task VerifyAndFulfill(Payment<TPurchase, TExtra> payment)
        {
            try
            {
                await _verifier.Verify(payment);
            }
            catch (Exception ex)
            {
                Log.Error($"Verification failed: {payment}", ex);
                // Any verifier exception counts as retryable, so the payment is updated below
                // rather than dropped.
                payment.VerifyStatus = VerifyStatus.NeedRetry;
                payment.ErrorDescription = ex.Message;
            }

            switch (payment.VerifyStatus)
            {
                case VerifyStatus.Verified:
                    bool fulfilled;
                    try
                    {
                        fulfilled = await _purchaseService.Fulfill(payment.Purchase);
                    }
                    catch (Exception ex)
                    {
                        Log.Error($"Fulfill failed: {payment}", ex);
                        fulfilled = false;
                    }

                    if (fulfilled)
                    {
                        // Verified and consumed, so the payment's work is done and it leaves
                        // storage.
                        _storage.Remove(payment);
                    }
                    else
                    {
                        payment.Error = PaymentError.FulfillFailed;
                        _storage.Update(payment);
                    }
                    break;
                case VerifyStatus.Unrecoverable:
                    payment.Error = PaymentError.VerifyFailed;
                    // Unrecoverable payments leave storage as well, so recovery does not retry
                    // them.
                    _storage.Remove(payment);
                    break;
                default:
                    // None and NeedRetry land here; the payment stays for a later RunRecovery.
                    _storage.Update(payment);
                    break;
            }
        }

        public void Dispose()
        {
            _purchaseService.PurchaseRestored -= OnPurchaseRestored;
        }
    }
}
