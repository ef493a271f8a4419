using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.App;
using Android.OS;
using Com.Telrania.Pras.Sdk;
using Java.Lang;

namespace Pras
{
    public class PrasService : IDisposable
    {
        IPrasSDK _service;

        readonly Activity _activity;
        readonly AuthenticationInfo _auth;
        readonly Config _config;

        static Task<IPrasSDK> CreateSdk(
            Activity activity,
            Config config,
            AuthenticationInfo auth)
        {
            var tcs = new TaskCompletionSource<IPrasSDK>();

            var signInInfo = new Bundle();
            signInInfo.PutString("APP_USER_ID", auth.UserId);
            signInInfo.PutString("SESSION_ID", auth.SessionId);
            signInInfo.PutString("APP_USER_TOKEN", auth.AppUserToken);
            signInInfo.PutInt("CLIENT_TYPE", auth.ClientType);

            PrasSDK.Create(
                activity,
                signInInfo,
                config.StageName,
                activity.ApplicationContext.PackageName,
                config.AdvertisingId,
                new CreateHandler(tcs));

            return tcs.Task;
        }

        public static async Task<PrasService> Create(
            Activity activity, 
            Config config, 
            AuthenticationInfo auth)
        {
            var sdk = await CreateSdk(
                activity, 
                config, 
                auth);

            return new PrasService(sdk, activity, config, auth);
        }

        PrasService(
            IPrasSDK sdk,
            Activity activity,
            Config config,
            AuthenticationInfo auth)
        {
            _service = sdk;
            _activity = activity;
            _config = config;
            _auth = auth;
        }

        public void Dispose()
        {
            if (_service != null)
            {
                _service.Dispose();
                _service = null;
            }
        }

        public async Task UpdateAuth(AuthenticationInfo auth)
        {
            if (auth != null)
            {
                if (auth.UserId != _auth.UserId ||
                    auth.SessionId != _auth.SessionId ||
                    auth.AppUserToken != _auth.AppUserToken ||
                    auth.ClientType != _auth.ClientType)
                {
                    _auth.UserId = auth.UserId;
                    _auth.SessionId = auth.SessionId;
                    _auth.AppUserToken = auth.AppUserToken;
                    _auth.ClientType = auth.ClientType;

                    await UpdateServiceConfig();
                }
            }
        }

        public async Task UpdateAuth(Bundle extras)
        {
            if (extras != null)
            {
                await UpdateAuth(new AuthenticationInfo
                {
                    UserId = extras.GetString("APP_USER_ID", _auth.UserId),
                    SessionId = extras.GetString(
                        "APP_SESSION_ID",
                        _auth.SessionId),
                    AppUserToken = extras.GetString(
                        "APP_USER_TOKEN",
                        _auth.AppUserToken),
                    ClientType = extras.GetInt(
                        "CLIENT_TYPE",
                        _auth.ClientType)
                });
            }
        }

        /// <summary>
        /// Starts the purchase flow
        /// </summary>
        /// <param name="sku">SKU of the item</param>
        /// <param name="developerPayload">Developer payload</param>
        /// <param name="extras">Additional arguments</param>
        /// <returns>Bundle<p/>
        /// BundleKey.Code - response code of operation<br />
        /// BundleKey.InAppPurchaseItemList - in-app SKU <br />
        /// BundleKey.InAppPurchaseDataList - purchase data list <br />
        /// BundleKey.InAppDataSignatureList - data signature list
        /// </returns>
        public async Task<Bundle> StartPurchase(string sku, string developerPayload = null, Bundle extras = null)
        {
            var tcs = new TaskCompletionSource<Bundle>();

            _service.StartPurchase(sku, developerPayload, extras, new ResponseHandler(tcs));

            return await tcs.Task;
        }

        /// <summary>
        /// Consumes the purchase
        /// </summary>
        /// <param name="purchaseToken">Purchase token</param>
        /// <returns>Bundle containing<p/>
        /// BundleKey.Code - response code of operation</returns>
        public async Task<Bundle> ConsumePurchase(string purchaseToken)
        {
            var tcs = new TaskCompletionSource<Bundle>();

            _service.ConsumePurchase(purchaseToken, new ResponseHandler(tcs));

            return await tcs.Task;
        }

        /// <summary>
        /// Get the unacknowledged purchases
        /// </summary>
        /// <returns>Bundle containing<p/>
        /// BundleKey.Code - response code of operation<br />
        /// BundleKey.InAppPurchaseDataList - unacknowledged transactions list <br />
        /// BundleKey.InAppDataSignatureList - signatures list</returns>
        public async Task<Bundle> GetApprovedUnacknowledgedTransactions()
        {
            var tcs = new TaskCompletionSource<Bundle>();

            _service.GetApprovedUnacknowledgedTransactions(
                new ResponseHandler(tcs));

            return await tcs.Task;
        }

        /// <param name="type">Type of the transactions</param>
        /// <inheritdoc cref="GetApprovedUnacknowledgedTransactions"/>
        public async Task<Bundle> GetApprovedUnacknowledgedTransactions(string type)
        {
            var tcs = new TaskCompletionSource<Bundle>();

            _service.GetApprovedUnacknowledgedTransactions(
                new ResponseHandler(tcs),
                type);

            return await tcs.Task;
        }

        /// <summary>
        /// Get the product details
        /// </summary>
        /// <param name="skus">Products SKUs</param>
        /// <returns>Bundle containing<p/>
        /// BundleKey.Code - response code of operation<br />
        /// BundleKey.SkuDetailsList - product details list</returns>
        public async Task<Bundle> GetProductDetails(IList<string> skus)
        {
            var tcs = new TaskCompletionSource<Bundle>();

            _service.GetProductDetails(skus, new ResponseHandler(tcs));

            return await tcs.Task;
        }

        /// <param name="locale">Desired locale (language and country) to return (like 'en-US')</param>
        /// <inheritdoc cref="GetProductDetails"/>
        public async Task<Bundle> GetProductDetails(IList<string> skus, string locale)
        {
            var tcs = new TaskCompletionSource<Bundle>();

            _service.GetProductDetails(skus, new ResponseHandler(tcs), locale);

            return await tcs.Task;
        }

        /// <summary>
        /// Open the payment settings
        /// </summary>
        /// <returns>Bundle containing<p/>
        /// BundleKey.Code - response code of operation</returns>
        public async Task<Bundle> OpenPaymentSettings()
        {
            var tcs = new TaskCompletionSource<Bundle>();

            _service.OpenPaymentSettings(new ResponseHandler(tcs));

            return await tcs.Task;
        }

        /// <param name="locale">Desired locale (language and country) to return (like 'en-US')</param>
        /// <inheritdoc cref="OpenPaymentSettings"/>
        public async Task<Bundle> OpenPaymentSettings(string locale)
        {
            var tcs = new TaskCompletionSource<Bundle>();

            _service.OpenPaymentSettings(new ResponseHandler(tcs), locale);

            return await tcs.Task;
        }

        /// <summary>
        /// Checks if the update is available
        /// </summary>
        /// <returns>Bundle containing<p/>
        /// BundleKey.Code - response code of operation<br/>
        /// BundleKey.UpdateAvailable - bool value which defines whether the update is available<br/>
        /// BundleKey.UpdateVersionCode - version code of the update<br/>
        /// BundleKey.UpdateVersionName - version name of the update<br/></returns>
        public async Task<Bundle> CheckAppUpdate()
        {
            var tcs = new TaskCompletionSource<Bundle>();

            _service.CheckAppUpdate(new ResponseHandler(tcs));

            return await tcs.Task;
        }

        /// <summary>
        /// Starts update process
        /// </summary>
        /// <param name="userConfirmation">true - an update can be cancelled, false - update can not be cancelled</param>
        /// <returns>Bundle containing<p/>
        /// BundleKey.Code - response code of operation</returns>
        public async Task<Bundle> PerformUpdate(bool userConfirmation = true)
        {
            var tcs = new TaskCompletionSource<Bundle>();

            _service.PerformUpdate(
                new ResponseHandler(tcs),
                userConfirmation);

            return await tcs.Task;
        }

        /// <summary>
        /// Starts downloading the app update
        /// </summary>
        /// <returns>Bundle containing<p/>
        /// BundleKey.Code - response code of operation</returns>
        public async Task<Bundle> PreloadUpdate()
        {
            var tcs = new TaskCompletionSource<Bundle>();

            _service.PreloadUpdate(new ResponseHandler(tcs));

            return await tcs.Task;
        }

        async Task UpdateServiceConfig()
        {
            if (_service != null)
            {
                _service.Dispose();
                _service = null;
            }

            _service = await CreateSdk(_activity, _config, _auth);
        }
    }
}
