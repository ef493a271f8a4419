// Stand-in for the maker's Psf payment-flow SDK: the purchase flow (create a transaction at the
// payments server, buy in the store, verify and acknowledge), its models and exceptions. The store
// is the game's billing service (which here answers unpaid), reached through the purchase facade.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Psf.PaymentFlow.EPayments;
using Psf.PaymentFlow.Exceptions;
using Psf.PaymentFlow.Models;

namespace Psf.PaymentFlow
{
    public class ProductInfo
    {
        public ProductInfo(long pageAttributeId, string mobileProductName, long transactionSource)
        {
            PageAttributeId = pageAttributeId;
            MobileProductName = mobileProductName;
            TransactionSource = transactionSource;
        }

        public long PageAttributeId { get; }
        public string MobileProductName { get; }
        public long TransactionSource { get; }
    }

    public interface IPaymentFlowService
    {
        Task<IEnumerable<RecoverablePurchase>> GetRecoverablePurchasesAsync();
        Task<PurchaseResult> PurchaseAsync(ProductInfo productInfo, CancellationToken cancellationToken);
        Task<PurchaseResult> RecoverPurchaseAsync(string mobileProductName, CancellationToken cancellationToken);
        void Acknowledged(PurchaseResult purchaseResult);
    }

    public interface IPurchaseServiceFacade<TPurchase>
    {
        Task EnsureInitialized();
        bool CanMakePayments { get; }
        // The store's purchase, or null when the user did not pay.
        Task<TPurchase> PurchaseAsync(string mobileProductName, long transactionTicket);
        Task<IList<TPurchase>> GetUnfulfilledPurchasesAsync();
        Task<bool> FulfillAsync(TPurchase purchase);
        string GetProductName(TPurchase purchase);
        string GetReceipt(TPurchase purchase);
    }
}

namespace Psf.PaymentFlow.Models
{
    public enum PurchaseState { None, Completed, Canceled, Acknowledged, AlreadyAcknowledged }

    public enum ProductType { InAppPurchase, Subscription }

    public class RecoverablePurchase
    {
        public string MobileProductName { get; set; }
        public ProductType ProductType { get; set; }
        public object StorePurchase { get; set; }
    }

    public class BundleDetails
    {
        public string SkuId { get; set; }
        public long Quantity { get; set; }
        public long QuantityWithoutDiscount { get; set; }
        public double PaymentMultiplier { get; set; }
        public long SaleDiscount { get; set; }
        public bool Rewarded { get; set; }
        public object AdditionalData { get; set; }
    }

    public class TransactionDetails
    {
        public double? Cost { get; set; }
        public string Currency { get; set; }
    }

    public class PaymentTransaction
    {
        public long TransactionTicket { get; set; }
        public string Status { get; set; }
        public TransactionDetails TransactionDetails { get; set; }
        public List<BundleDetails> Bundles { get; set; }
    }

    public class PurchaseResult
    {
        public PurchaseState State { get; set; }
        public string MobileProductName { get; set; }
        public PaymentTransaction PaymentTransaction { get; set; }
        public object StorePurchase { get; set; }
    }
}

namespace Psf.PaymentFlow.Exceptions
{
    public class PaymentFlowException : Exception
    {
        public PaymentFlowException(string message, Exception innerException = null) : base(message, innerException) { }
    }

    public class TransactionNotCreatedException : PaymentFlowException
    {
        public TransactionNotCreatedException(string status) : base("Transaction not created: " + status)
        {
            Status = status;
        }

        public string Status { get; }
    }

    public class TransactionCreationFailedException : PaymentFlowException
    {
        public TransactionCreationFailedException(Exception innerException) : base("Transaction creation failed", innerException) { }
    }

    public class PaymentTransactionFailedException : PaymentFlowException
    {
        public PaymentTransactionFailedException(string transactionStatus, bool canRecover) : base("Transaction failed: " + transactionStatus)
        {
            TransactionStatus = transactionStatus;
            CanRecover = canRecover;
        }

        public string TransactionStatus { get; }
        public bool CanRecover { get; }
    }

    public class TransactionIncompleteException : PaymentFlowException
    {
        public TransactionIncompleteException(string message) : base(message) { }
    }

    public class PurchaseFailedException : PaymentFlowException
    {
        public PurchaseFailedException(string reason, Exception innerException = null) : base("Purchase failed: " + reason, innerException)
        {
            Reason = reason;
        }

        public string Reason { get; }
    }

    public class PurchaseForbiddenException : PaymentFlowException
    {
        public PurchaseForbiddenException(string message) : base(message) { }
    }

    public class PurchasingUnavailableException : PaymentFlowException
    {
        public PurchasingUnavailableException() : base("Purchasing is unavailable") { }
    }

    public class InvalidProductException : PaymentFlowException
    {
        public InvalidProductException(string productName) : base("Invalid product: " + productName) { }
    }
}

namespace Psf.PaymentFlow.EPayments
{
    using Psf.Payments.EPayments;

    // The game's store service (InAppPurchases' IEPaymentsPurchaseService) is called by its member names
    // (Initialize, CanMakePayments, AuthorizeAsync, Purchase, GetPurchases, Fulfill), so this SDK needs none of the game's types.
    public class EPaymentsPurchaseServiceFacade<TPurchase> : IPurchaseServiceFacade<TPurchase> where TPurchase : class
    {
        private readonly dynamic _purchaseService;
        private readonly Func<Task<string>> _sessionTokenFunc;
        private readonly IEPaymentsApiService _apiService;
        private bool _initialized;

        public EPaymentsPurchaseServiceFacade(object purchaseService, Func<Task<string>> sessionTokenFunc, IEPaymentsApiService apiService)
        {
            _purchaseService = purchaseService;
            _sessionTokenFunc = sessionTokenFunc;
            _apiService = apiService;
        }

        public bool CanMakePayments => (bool)_purchaseService.CanMakePayments;

        public async Task EnsureInitialized()
        {
            if (_initialized) return;
            var token = await _apiService.GetStoreAuthenticationTokenAsync(await _sessionTokenFunc().ConfigureAwait(false)).ConfigureAwait(false);
            await (Task)_purchaseService.AuthorizeAsync(token);
            _initialized = await (Task<bool>)_purchaseService.Initialize();
        }

        public async Task<TPurchase> PurchaseAsync(string mobileProductName, long transactionTicket)
        {
            await EnsureInitialized().ConfigureAwait(false);
            return await (Task<TPurchase>)_purchaseService.Purchase(mobileProductName);
        }

        public async Task<IList<TPurchase>> GetUnfulfilledPurchasesAsync()
        {
            await EnsureInitialized().ConfigureAwait(false);
            IEnumerable<TPurchase> purchases = await (dynamic)_purchaseService.GetPurchases();
            return purchases?.ToList() ?? new List<TPurchase>();
        }

        public Task<bool> FulfillAsync(TPurchase purchase) => (Task<bool>)_purchaseService.Fulfill(purchase);

        public string GetProductName(TPurchase purchase) => (string)((dynamic)purchase).ProductName;

        public string GetReceipt(TPurchase purchase) => Newtonsoft.Json.JsonConvert.SerializeObject(purchase);
    }

    // Create transaction -> buy in the store -> verify at the server -> the game acknowledges.
    public class EPaymentsPaymentFlowService<TPurchase> : IPaymentFlowService where TPurchase : class
    {
        private readonly IPurchaseServiceFacade<TPurchase> _purchaseFacade;
        private readonly IEPaymentsApiService _apiService;

        public EPaymentsPaymentFlowService(IPurchaseServiceFacade<TPurchase> purchaseFacade, IEPaymentsApiService apiService)
        {
            _purchaseFacade = purchaseFacade;
            _apiService = apiService;
        }

        public async Task<IEnumerable<RecoverablePurchase>> GetRecoverablePurchasesAsync()
        {
            var purchases = await _purchaseFacade.GetUnfulfilledPurchasesAsync().ConfigureAwait(false);
            return purchases.Select(p => new RecoverablePurchase
            {
                MobileProductName = _purchaseFacade.GetProductName(p),
                ProductType = ProductType.InAppPurchase,
                StorePurchase = p
            }).ToList();
        }

        public async Task<PurchaseResult> PurchaseAsync(ProductInfo productInfo, CancellationToken cancellationToken)
        {
            await _purchaseFacade.EnsureInitialized().ConfigureAwait(false);
            if (!_purchaseFacade.CanMakePayments)
            {
                throw new PurchasingUnavailableException();
            }

            PaymentTransaction transaction;
            try
            {
                transaction = await _apiService.CreateTransactionAsync(productInfo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                throw new TransactionCreationFailedException(e);
            }

            if (transaction == null || transaction.TransactionTicket == 0)
            {
                throw new TransactionNotCreatedException(transaction?.Status ?? "NONE");
            }

            var purchase = await _purchaseFacade.PurchaseAsync(productInfo.MobileProductName, transaction.TransactionTicket).ConfigureAwait(false);
            if (purchase == null)
            {
                await _apiService.UpdateTransactionAsync(transaction.TransactionTicket, "CANCELED", null, cancellationToken).ConfigureAwait(false);
                return new PurchaseResult { State = PurchaseState.Canceled, MobileProductName = productInfo.MobileProductName, PaymentTransaction = transaction };
            }

            return await VerifyAsync(productInfo.MobileProductName, transaction.TransactionTicket, purchase, cancellationToken).ConfigureAwait(false);
        }

        public async Task<PurchaseResult> RecoverPurchaseAsync(string mobileProductName, CancellationToken cancellationToken)
        {
            var purchases = await _purchaseFacade.GetUnfulfilledPurchasesAsync().ConfigureAwait(false);
            var purchase = purchases.FirstOrDefault(p => _purchaseFacade.GetProductName(p) == mobileProductName);
            if (purchase == null)
            {
                throw new InvalidProductException(mobileProductName);
            }

            var result = await VerifyAsync(mobileProductName, 0, purchase, cancellationToken).ConfigureAwait(false);
            result.State = result.State == PurchaseState.Completed ? PurchaseState.Acknowledged : result.State;
            return result;
        }

        public async void Acknowledged(PurchaseResult purchaseResult)
        {
            if (purchaseResult?.StorePurchase is TPurchase purchase)
            {
                await _purchaseFacade.FulfillAsync(purchase).ConfigureAwait(false);
            }
        }

        private async Task<PurchaseResult> VerifyAsync(string productName, long ticket, TPurchase purchase, CancellationToken cancellationToken)
        {
            var transaction = await _apiService.UpdateTransactionAsync(ticket, "PURCHASED", _purchaseFacade.GetReceipt(purchase), cancellationToken).ConfigureAwait(false);
            switch (transaction?.Status)
            {
                case "COMPLETED":
                    return new PurchaseResult { State = PurchaseState.Completed, MobileProductName = productName, PaymentTransaction = transaction, StorePurchase = purchase };
                case "ALREADY_COMPLETED":
                    return new PurchaseResult { State = PurchaseState.AlreadyAcknowledged, MobileProductName = productName, PaymentTransaction = transaction, StorePurchase = purchase };
                case "PENDING":
                    throw new TransactionIncompleteException($"Transaction {ticket} is pending");
                default:
                    throw new PaymentTransactionFailedException(transaction?.Status ?? "NONE", true);
            }
        }
    }
}
