/*
 * Adapts a PrasBillingService to the IEPaymentsPurchaseService contract on Android. AuthorizeAsync
 * must succeed first because it builds the billing service for a token, and the operations that
 * reach that service call ThrowIfNotAuthorized and fail until then. Queries turn PurchaseProduct
 * and SkuDetail records into PrasPurchase and Product objects. Purchase reports its outcome
 * through the PurchaseRequested and PurchaseRestored events, and Fulfill consumes a purchase by
 * its token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using InAppPurchases.EPayments;
using InAppPurchases.Pras.Model;
using Pras;
using XLog;

namespace InAppPurchases.Pras
{
    public class PrasPurchaseService : IEPaymentsPurchaseService<PrasPurchase>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PrasPurchaseService));

        /// <summary>
        /// Null until the first successful AuthorizeAsync, and replaced on each new token.
        /// </summary>
        private PrasBillingService _billingService;
        private readonly Activity _activity;
        private readonly Config _config;
        private readonly IEpaymentsSettings _epaymentsSettings;

        /// <summary>
        /// Both events start with an empty handler, so Invoke works without subscribers.
        /// </summary>
        public event Action<PrasPurchase> PurchaseRestored = _ => { };

        public event Action<string> PurchaseRequested = _ => { };

        public string AuthenticationToken { get; private set; }

        /// <summary>
        /// Config and settings may be null; AuthorizeAsync substitutes a sandbox Config when none
        /// is given.
        /// </summary>
        public PrasPurchaseService(Activity activity, Config config = null, IEpaymentsSettings epaymentsSettings = null)
        {
            _activity = activity;
            _config = config;
            _epaymentsSettings = epaymentsSettings;
        }

        public async Task AuthorizeAsync(string authenticationToken)
        {
            if (authenticationToken == null)
                throw new ArgumentNullException(nameof(authenticationToken));

            // When the token matches the current one, the existing service is kept and nothing is
            // recreated.
            if (authenticationToken.Equals(AuthenticationToken))
                return;

            // The old service is held until the new one exists, so a failed creation leaves the
            // previous service and token in place.
            var tempBillingService = _billingService;

            try
            {
                _billingService = await PrasBillingService.CreateService(
                    _activity,
                    _config ?? new Config("SANDBOX"),
                    authenticationToken,
                    _epaymentsSettings
                );
                AuthenticationToken = authenticationToken;

                // The old instance is released only after its replacement is installed.
                tempBillingService?.Dispose();
            }
            catch (Exception e)
            {
                Log.Error("Failed to create PrasBillingService.", e);
                // Rethrown after logging so callers see the creation failure.
                throw;
            }
        }

        public PrasBillingService GetCurrentBillingService()
            => _billingService;

        /// <summary>
        /// Guards the operations that use _billingService; null means no AuthorizeAsync has
        /// succeeded.
        /// </summary>
        private void ThrowIfNotAuthorized()
        {
            if (_billingService == null)
                throw new InvalidOperationException("Service is not authorized. Call AuthorizeAsync before using other methods.");
        }

        public PurchaseType PurchaseType
            => PurchaseType.Multiple;

        /// <summary>
        /// True exactly when a billing service exists, that is, after a successful AuthorizeAsync.
        /// </summary>
        public bool CanMakePayments
            => _billingService != null;

        public async Task OpenPaymentSettings()
        {
            ThrowIfNotAuthorized();
            await _billingService.OpenPaymentSettings().ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Starts nothing and only reports whether authorization has already happened.
        /// </summary>
        public Task<bool> Initialize()
            => Task.FromResult(CanMakePayments);

        public async Task<bool> IsUnfulfilled(string productName)
        {
            ThrowIfNotAuthorized();

            if (productName == null)
                throw new ArgumentNullException(nameof(productName));

            var purchase = await _billingService.FindPurchase(productName);

            if (purchase != null) Log.Warn($"Already purchased. {purchase}");

            // Found and not acknowledged gives true. Found and acknowledged gives false, and not
            // found gives false.
            return purchase != null && !purchase.Acknowledged;
        }

        public async Task<List<PrasPurchase>> GetPurchases(SkuType skuType = SkuType.Inapp)
        {
            return await GetPurchasesInternal(skuType);
        }

        private async Task<List<PrasPurchase>> GetPurchasesInternal(SkuType skuType = SkuType.Inapp)
        {
            ThrowIfNotAuthorized();

            // Acknowledged purchases are dropped, so only purchases still awaiting fulfilment are
            // returned, each mapped with status Purchased.
            PurchaseProduct[] purchases = (await _billingService.GetPurchases(skuType)).Where(x => !x.Acknowledged).ToArray();

            return purchases.Select(p => new PrasPurchase
            {
                ProductName = p.ProductId,
                PurchaseData = p.PurchaseData,
                PurchaseSignature = p.Signature,
                OrderId = p.OrderId,
                DeveloperPayload = p.DeveloperPayload,
                Status = PurchaseStatus.Purchased,
                SkuType = p.SkuType
            }).ToList();
        }

        /// <returns>Products price info. Unknown products (cannot get info for this product) won't be in the returned array.</returns>
        public async Task<Product[]> GetProductsInfo(IList<string> productNames)
        {
            ThrowIfNotAuthorized();

            SkuDetail[] skuDetails = (await _billingService.GetSkuDetails(productNames)).ToArray();

            return skuDetails.Select(skuDetail =>
            {
                // Prefers a USD price, matched case-insensitively, and otherwise takes the first
                // price. For example, prices [EUR, usd] pick usd and [EUR, GBP] pick EUR, while a
                // null or empty list leaves CurrencyCode and FormattedPrice null.
                var price = skuDetail.Prices?.FirstOrDefault(p => string.Equals(p.CurrencyCode, "USD", StringComparison.InvariantCultureIgnoreCase))
                            ?? skuDetail.Prices?.FirstOrDefault();
                // Every returned product is marked available, and its FormattedPrice is the chosen
                // entry's TotalPrice rather than its Price.
                return new Product(skuDetail.ProductId)
                {
                    CurrencyCode = price?.CurrencyCode,
                    FormattedPrice = price?.TotalPrice,
                    IsAvailable = true
                };
            }).ToArray();
        }

        /// <summary>
        /// Reports every product as available without asking the billing service.
        /// </summary>
        public Task<bool> IsAvailable(string productName)
            => Task.FromResult(true);

        public Task<PrasPurchase> ProcessPendingPurchase(string productName)
            => throw new NotSupportedException("Processing of pending purchases is not supported");

        /// <summary>
        /// Always empty, matching ProcessPendingPurchase, which throws.
        /// </summary>
        public IEnumerable<string> GetPendingPurchases()
            => Array.Empty<string>();

        /// <summary>
        /// Looks up an existing purchase for the product first. If none is found it raises
        /// PurchaseRequested with the product name. A purchase found with a PurchaseState other
        /// than 0 throws; otherwise its data is copied into a PrasPurchase that is raised through
        /// PurchaseRestored.
        /// </summary>
        public async Task<PrasPurchase> Purchase(string productName)
        {
            ThrowIfNotAuthorized();

            // In-app purchase
            PrasPurchase purchase = null;
            var prasPurchase = await _billingService.FindPurchase(productName);

            if (prasPurchase == null)
            {
                // With no prior purchase only the event is raised, and this method makes no
                // further billing call here.
                PurchaseRequested.Invoke(productName);
            }
            else
            {
                // Purchase was declined
                if (prasPurchase.PurchaseState != 0)
                {
                    throw new InvalidOperationException($"Payment for product {productName} declined.");
                }

                var tempPurchase = new PrasPurchase();
                tempPurchase.ProductName = productName;
                tempPurchase.PurchaseData = prasPurchase.PurchaseData;
                tempPurchase.PurchaseSignature = prasPurchase.Signature;
                tempPurchase.OrderId = prasPurchase.OrderId;
                tempPurchase.DeveloperPayload = prasPurchase.DeveloperPayload;
                tempPurchase.Status = PurchaseStatus.Purchased;

                // The restored purchase carries status Purchased plus the stored data and
                // signature, which Fulfill can later parse.
                PurchaseRestored.Invoke(tempPurchase);
            }

            return purchase;
        }

        /// <summary>
        /// Returns true only when consuming the purchase reports ResponseCode.Ok. A purchase that
        /// can't be found, or a failed consume, is logged and yields false.
        /// </summary>
        public async Task<bool> Fulfill(PrasPurchase purchase)
        {
            ThrowIfNotAuthorized();

            PurchaseProduct p;

            // When both raw data and signature are present, the purchase is rebuilt locally from
            // them, which throws ArgumentException for data that parses to null. Otherwise it is
            // looked up by product name.
            if (!string.IsNullOrEmpty(purchase.PurchaseData) && !string.IsNullOrEmpty(purchase.PurchaseSignature))
            {
                p = new PurchaseProduct(purchase.PurchaseData, purchase.PurchaseSignature, purchase.SkuType);
            }
            else
            {
                p = await _billingService.FindPurchase(purchase.ProductName);
            }

            if (p == null)
            {
                Log.Warn($"Fulfill product '{purchase.ProductName}' failed, purchase was not found.");
                return false;
            }

            // Consumption uses only the purchase token.
            ResponseCode responseCode = await _billingService.ConsumePurchase(p.PurchaseToken);

            if (responseCode == ResponseCode.Ok)
                return true;

            Log.Error($"Fulfill product '{p.ProductId}' failed, responseCode = {responseCode}.");
            return false;
        }

        /// <summary>
        /// Disposes the current billing service if one was created.
        /// </summary>
        public void Dispose()
        {
            _billingService?.Dispose();
        }
    }
}
