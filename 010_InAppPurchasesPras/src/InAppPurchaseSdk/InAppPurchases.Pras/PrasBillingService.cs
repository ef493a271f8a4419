/*
 * Runs in-app and subscription billing through a PrasService: it looks up product details, starts
 * purchases, lists and consumes owned purchases, and opens payment settings. The constructor is
 * private, so instances are built through CreateService, which first creates the PrasService from
 * the auth token. Each operation sends a request, reads the returned Android Bundle, checks its
 * response code and required keys, and parses the JSON strings into SkuDetail or PurchaseProduct
 * objects. Parsed results are also stored in the shared Inventory, so GetSkuDetail can answer from
 * it without calling the service. Failures are reported either as typed exceptions or as log
 * entries with partial results.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using InAppPurchases.EPayments;
using InAppPurchases.Pras.Model;
using Org.Json;
using XLog;
using Pras;

namespace InAppPurchases.Pras
{
    /// <summary>
    /// Thrown by ConsumePurchase when the purchase token is null or empty.
    /// </summary>
    public class BillingException : Exception
    {
        public BillingException(string message) : base(message)
        {
        }

        public BillingException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    public class PrasBillingService : IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PrasBillingService));

        private const string Subs = "SUBS";
        private const string InApp = "INAPP";

        private const string BundleCurrencyKey = "CURRENCY";
        private const string BundleAppTransactionIdKey = "APP_TRANSACTION_ID";
        private const string BundleProductTitleKey = "PRODUCT_TITLE";
        private const string BundleLocaleKey = "LOCALE";

        /// <summary>
        /// Writes a key only when the value has text, so a null or empty argument leaves the key
        /// absent from the bundle rather than storing an empty string.
        /// </summary>
        static void Set(string key, string value, ref Bundle bundle)
        {
            if (!string.IsNullOrEmpty(value))
            {
                bundle.PutString(key, value);
            }
        }

        /// <summary>
        /// Cache shared by all calls: PurchaseProduct, GetPurchasesInternal and GetSkuDetails add
        /// to it, and GetSkuDetail reads from it first.
        /// </summary>
        public readonly Inventory Inventory = new Inventory();

        /// <summary>
        /// The PrasService must be created asynchronously, which a constructor cannot do. When no
        /// settings are passed, EpaymentsSettings.Default supplies the locale used in later
        /// requests.
        /// </summary>
        public static async Task<PrasBillingService> CreateService(Activity activity, Config config, string authToken,
            IEpaymentsSettings epaymentsSettings = null)
        {
            var service = await PrasService.Create(activity, config, GetAuthInfoFromToken(authToken));
            return new PrasBillingService(service, epaymentsSettings ?? EpaymentsSettings.Default);
        }

        /// <summary>
        /// Fixed value: this service always reports support for both in-app products and
        /// subscriptions.
        /// </summary>
        public BillingServiceCapabilities Capabilities
        {
            get => BillingServiceCapabilities.InApps | BillingServiceCapabilities.Subscriptions;
        }

        private PrasBillingService(PrasService service, IEpaymentsSettings epaymentsSettings)
        {
            _epaymentsSettings = epaymentsSettings;
            PrasService = service;
        }

        private readonly IEpaymentsSettings _epaymentsSettings;

        public PrasService PrasService { get; }

        /// <summary>
        /// Disposes the PrasService it owns, so the instance must not be used afterwards.
        /// </summary>
        public void Dispose()
        {
            PrasService.Dispose();
        }

        public async Task OpenPaymentSettings()
        {
            var bundle = await PrasService.OpenPaymentSettings(_epaymentsSettings.Locale);
            var code = bundle.GetResponseCode();
            // Any code other than Ok is logged and then thrown as
            // EPaymentsSettingsRequestException, carrying the numeric code.
            if (code != ResponseCode.Ok)
            {
                var ex = new EPaymentsSettingsRequestException((int) code);
                Log.Error($"Open payment settings failed.", ex);
                throw ex;
            }
        }

        public async Task<PurchaseProduct> PurchaseProduct(string sku, string developerPayload = null,
            bool performSkuCheck = true)
        {
            // When performSkuCheck is false, no details lookup happens, and the purchase is built
            // with SkuType.None.
            var itemType = SkuType.None;
            if (performSkuCheck)
            {
                // Served from the Inventory when cached; otherwise one details request is sent. An
                // unknown product fails here, before any purchase starts.
                var skuDetail = await GetSkuDetail(sku);
                if (skuDetail == null)
                {
                    throw new PurchaseRequestException("Can not find product '" + sku + "'");
                }

                itemType = SkuTypeFromString(skuDetail.ItemType);
            }

            Bundle bundle;
            try
            {
                // The request bundle carries only the locale, because the other three fields are
                // passed as null and Set leaves them out.
                bundle = await PrasService.StartPurchase(sku, developerPayload,
                    GetPurchaseRequestBundle(null, null, null, _epaymentsSettings.Locale));
            }
            catch (Exception ex)
            {
                throw new PurchaseRequestException($"Start purchase failed for sku '{sku}'", ex);
            }

            Log.Debug($"Got purchase result = {bundle.ToDebugString()}.");

            var code = bundle.GetResponseCode();
            // Cancellation is checked before the general failure test, so a user cancel raises
            // PurchaseCanceledException and not PurchaseResponseException.
            if (code == ResponseCode.UserCanceled)
            {
                throw new PurchaseCanceledException();
            }

            // Any non-Ok code, or a missing code, data or signature key, fails with the bundle
            // attached so the caller can inspect the raw response.
            if (code != ResponseCode.Ok || bundle == null || !bundle.ContainsKey(BundleKey.Code) ||
                !bundle.ContainsKey(BundleKey.InAppPurchaseData) || !bundle.ContainsKey(BundleKey.InAppDataSignature))
            {
                throw new PurchaseResponseException($"Purchase failed for sku '{sku}' with code '{code}'", bundle);
            }

            var purchaseData = bundle.GetString(BundleKey.InAppPurchaseData);
            var purchaseSignature = bundle.GetString(BundleKey.InAppDataSignature);
            Log.Debug($"Successful purchase. Data: {purchaseData}, Signature: {purchaseSignature}");

            try
            {
                // The purchase reaches the Inventory only if parsing succeeds. A parse error is
                // rethrown with the bundle and the original exception.
                var result = new PurchaseProduct(purchaseData, purchaseSignature, itemType);
                Inventory.AddPurchase(result);
                return result;
            }
            catch (Exception ex)
            {
                throw new PurchaseResponseException($"Failed to parse purchase data for sku '{sku}'.", bundle, ex);
            }
        }

        /// <summary>
        /// Returns the service's response code as-is and does not throw on a non-Ok result, so
        /// callers must check it. The Inventory is not updated here.
        /// </summary>
        public async Task<ResponseCode> ConsumePurchase(string purchaseToken)
        {
            if (string.IsNullOrEmpty(purchaseToken))
            {
                throw new BillingException("purchaseToken is null or empty string.");
            }

            var bundle = await PrasService.ConsumePurchase(purchaseToken);
            return bundle.GetResponseCode();
        }

        /// <summary>
        /// Calls GetPurchases with the default type, so each lookup queries both in-app and
        /// subscription purchases. It returns the first item whose ProductId matches, or null if
        /// none does.
        /// </summary>
        public async Task<PurchaseProduct> FindPurchase(string productId)
        {
            var purchases = await GetPurchases();
            for (var index = 0; index < purchases.Count; index++)
            {
                if (purchases[index].ProductId == productId)
                {
                    return purchases[index];
                }
            }

            return null;
        }

        /// <summary>
        /// SkuType.None fetches both kinds; InApp or Subs skips the other request and uses an empty
        /// list. In-app items always come before subscriptions in the result.
        /// </summary>
        public async Task<IList<PurchaseProduct>> GetPurchases(SkuType skuType = SkuType.None)
        {
            List<PurchaseProduct> inapps;
            if (skuType == SkuType.Subs)
            {
                inapps = new List<PurchaseProduct>();
            }
            else
            {
                inapps = await GetPurchasesInternal(SkuType.InApp);
            }

            List<PurchaseProduct> subs;
            if (skuType == SkuType.InApp)
            {
                subs = new List<PurchaseProduct>();
            }
            else
            {
                subs = await GetPurchasesInternal(SkuType.Subs);
            }

            var list = new List<PurchaseProduct>(inapps.Count + subs.Count);
            list.AddRange(inapps);
            list.AddRange(subs);

            return list;
        }

        /// <summary>
        /// Returns whatever was collected so far, possibly nothing, when the service reports a
        /// failure; it never throws for a bad response.
        /// </summary>
        private async Task<List<PurchaseProduct>> GetPurchasesInternal(SkuType skuType)
        {
            string continuationToken = null;
            var purchasedItems = new List<PurchaseProduct>();
            do
            {
                Log.Debug($"GetPurchases with continuationToken = '{continuationToken}'.");
                // Only the type string is sent; the loop repeats while the returned bundle carries
                // a non-empty continuation token.
                var bundle = await PrasService.GetApprovedUnacknowledgedTransactions(SkuTypeToString(skuType));
                Log.Debug($"Got purchasesBundle = {bundle.ToDebugString()}.");

                // A bundle missing any of the four required keys ends the loop with a logged error
                // instead of an exception.
                if (!bundle.ContainsKey(BundleKey.Code) || !bundle.ContainsKey(BundleKey.InAppPurchaseItemList) ||
                    !bundle.ContainsKey(BundleKey.InAppPurchaseDataList) ||
                    !bundle.ContainsKey(BundleKey.InAppDataSignatureList))
                {
                    Log.Error($"GetPurchases failed. Returned Bundle does not contain the required fields.");
                    break;
                }

                var code = bundle.GetResponseCode();
                if (code != ResponseCode.Ok)
                {
                    Log.Error($"GetPurchases failed with code '{code}'.");
                    break;
                }

                try
                {
                    var skus = bundle.GetStringList(BundleKey.InAppPurchaseItemList);
                    var datas = bundle.GetStringList(BundleKey.InAppPurchaseDataList);
                    var signatures = bundle.GetStringList(BundleKey.InAppDataSignatureList);
                    // The three lists are read by the same index, using the count of the data
                    // list. If the signature or SKU list is shorter, the index error is caught
                    // below and only that entry is skipped.
                    for (var index = 0; index < datas.Count; ++index)
                    {
                        try
                        {
                            var data = datas[index];
                            var signature = signatures[index];
                            var sku = skus[index];
                            var purchase = new PurchaseProduct(data, signature, skuType);
                            // A purchase without a token cannot be consumed, so it is logged and
                            // left out of both the result and the Inventory.
                            if (string.IsNullOrEmpty(purchase.PurchaseToken))
                            {
                                Log.Warn($"BUG: empty/null token! Skipping. Purchased data: {data}");
                                continue;
                            }

                            purchasedItems.Add(purchase);
                            Inventory.AddPurchase(purchase);

                            Log.Debug($"Product '{sku}' is already purchased.");
                        }
                        catch (Exception ex)
                        {
                            Log.Error("Failed to parse purchase data.", ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Failed to read purchase data from bundle.", ex);
                }

                continuationToken = bundle.GetString(BundleKey.InAppContinuationToken);
            } while (!string.IsNullOrEmpty(continuationToken));

            return purchasedItems;
        }

        public async Task<SkuDetail> GetSkuDetail(string productId)
        {
            // The cache is checked first. On a miss, one single-item request is sent, which also
            // caches the result through GetSkuDetails. The result is null if the service returns
            // no details.
            SkuDetail detail = Inventory.GetSkuDetails(productId);
            if (detail == null)
            {
                IList<SkuDetail> list = await GetSkuDetails(new[] {productId});

                if (list.Count > 0)
                {
                    detail = list[0];
                }
            }

            return detail;
        }

        /// <summary>
        /// Every value other than Subs, including None, maps to the in-app string.
        /// </summary>
        private string SkuTypeToString(SkuType skuType)
        {
            switch (skuType)
            {
                case SkuType.Subs:
                    return Subs;
                default:
                    return InApp;
            }
        }

        /// <summary>
        /// Compares without regard to case, so "subs" or "Subs" gives SkuType.Subs. Null or any
        /// unknown string gives None.
        /// </summary>
        private SkuType SkuTypeFromString(string skuType)
        {
            if (Subs.Equals(skuType, StringComparison.InvariantCultureIgnoreCase))
                return SkuType.Subs;
            if (InApp.Equals(skuType, StringComparison.InvariantCultureIgnoreCase))
                return SkuType.InApp;
            return SkuType.None;
        }

        public async Task<IList<SkuDetail>> GetSkuDetails(IList<string> skus)
        {
            // Accepts 1 to 20 SKUs. For example, 21 SKUs throw before any request is sent, and
            // callers must split larger sets into batches.
            if (skus == null) throw new SkuDetailRequestException("SKUs list should not be null.");
            if (skus.Count == 0) throw new SkuDetailRequestException("SKUs list should not be empty.");
            if (skus.Count > 20)
                throw new SkuDetailRequestException(
                    "IInAppBillingService only allows a maximum of 20 SKUs at one time. Batch your requests.");

            var skuDetailsBundle = await PrasService.GetProductDetails(skus, _epaymentsSettings.Locale);
            Log.Debug($"Got skuDetailsBundle = {skuDetailsBundle.ToDebugString()}.");

            const string keyDetailsList = "DETAILS_LIST";
            if (!skuDetailsBundle.ContainsKey(keyDetailsList))
            {
                throw new SkuDetailResponseException($"Key '{keyDetailsList}' is missing in bundle",
                    skuDetailsBundle);
            }

            try
            {
                var skuDetailsList = skuDetailsBundle.GetStringList(keyDetailsList);
                // The output keeps the service's list order and length, so it need not line up
                // with the requested SKUs. Every parsed entry is also cached in the Inventory.
                var skuDetails = new SkuDetail[skuDetailsList.Count];
                for (var index = 0; index < skuDetailsList.Count; index++)
                {
                    var skuDetail = new SkuDetail(skuDetailsList[index]);
                    skuDetails[index] = skuDetail;
                    Inventory.AddSkuDetails(skuDetail);
                }

                return skuDetails;
            }
            catch (Exception ex)
            {
                throw new SkuDetailResponseException("Failed to parse sku detail data.", skuDetailsBundle, ex);
            }
        }

        private static AuthenticationInfo GetAuthInfoFromToken(string authToken)
        {
            // Only the part before the first '_' is Base64-decoded and parsed as JSON with
            // sessionId and userId fields. A token without '_' makes IndexOf return -1, and
            // Substring then throws. The full token is kept as AppUserToken.
            var data = Convert.FromBase64String(authToken.Substring(0, authToken.IndexOf('_')));
            var json = new JSONObject(Encoding.UTF8.GetString(data));

            return new AuthenticationInfo
            {
                SessionId = json.GetString("sessionId"),
                UserId = json.GetString("userId"),
                AppUserToken = authToken
            };
        }

        /// <summary>
        /// Builds the extra bundle for StartPurchase, containing only the arguments that have text.
        /// </summary>
        private static Bundle GetPurchaseRequestBundle(string currency = null, string appTransactionId = null,
            string productTitle = null, string locale = null)
        {
            var bundle = new Bundle();
            Set(BundleCurrencyKey, currency, ref bundle);
            Set(BundleAppTransactionIdKey, appTransactionId, ref bundle);
            Set(BundleProductTitleKey, productTitle, ref bundle);
            Set(BundleLocaleKey, locale, ref bundle);
            return bundle;
        }
    }
}
